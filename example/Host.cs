// Plays Unity's part for a person at a terminal: boots the first scene and turns typed commands
// into clicks, touches, the back key, alert answers and running time.
using System;
using System.Collections.Generic;
using System.Globalization;
using Prime31;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Printed whenever a non-empty line matches no command's shape, for example "tap 10" with only
	/// one number, or "wait" with no number.
	/// </summary>
	public const string Help = "Commands: click NAME, tap X Y, back, alert BUTTON, wait SECONDS, show";

	/// <summary>Registers the scenes, loads "Main Menu" and runs its first frame.</summary>
	public static void Boot()
	{
		// Scenes.Register adds "Main Menu" first, so it must run before the load for level index 0
		// to name that scene.
		Scenes.Register();
		Application.LoadLevel(0);
		// The pending scene is taken in before the first frame runs, so that frame sees the menu's
		// objects.
		Engine.LoadPending();
		Engine.Frame();
	}

	public static void Command(string line)
	{
		// The first word picks the command. The rest is joined back with single spaces so names
		// may hold spaces: "alert Not now" gives words ["alert","Not","now"] and argument "Not
		// now". An empty line gives words [""] and argument "", which matches nothing and prints
		// nothing.
		string[] words = line.Trim().Split(' ');
		string argument = string.Join(" ", words, 1, words.Length - 1);
		float x, y;
		// Every command except show and wait runs one engine frame after it acts, so the game
		// reacts before the next line is read. Wait hands its seconds to Engine.Run instead.
		if (words[0] == "click" && argument != "") Click(argument);
		else if (words[0] == "tap" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out y)) { Input.Tap(x, y); Engine.Frame(); }
		else if (words[0] == "back") { Input.Back(); Engine.Frame(); }
		else if (words[0] == "alert" && argument != "")
		{
			// A false return is reported as no alert offering that button, but a frame still runs
			// in either case.
			if (!EtceteraAndroidManager.AnswerAlert(argument)) Console.WriteLine("No alert shows a button " + argument);
			Engine.Frame();
		}
		else if (words[0] == "wait" && Number(argument, out x)) Engine.Run(x);
		else if (words[0] == "show") Show();
		else if (words[0] != "") Console.WriteLine(Help);
	}

	/// <summary>
	/// Invariant culture makes '.' the decimal mark on any machine, so "0.5" parses.
	/// NumberStyles.Float has no thousands separator, so "1,5" fails and prints Help.
	/// </summary>
	static bool Number(string text, out float value) { return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }

	/// <summary>Active buttons with no ancestor scaled to zero, in the order they were made.</summary>
	static List<UIButtonMessage> Buttons()
	{
		List<UIButtonMessage> found = new List<UIButtonMessage>();
		// Disabled components and buttons hidden by a zero scale on themselves or any ancestor are
		// left out.
		foreach (UIButtonMessage button in (UIButtonMessage[])UnityEngine.Object.FindObjectsOfType(typeof(UIButtonMessage)))
			if (button.enabled && Visible(button.transform)) found.Add(button);
		return found;
	}

	static bool Visible(Transform t)
	{
		// Walks from the transform itself up to the root. Only x and y scale count, so a zero z
		// scale still leaves the object visible.
		for (; t != null; t = t.parent) if (t.localScale.x == 0 || t.localScale.y == 0) return false;
		return true;
	}

	static void Click(string name)
	{
		// When several visible buttons share a name, the last one in Buttons' order wins.
		UIButtonMessage button = Buttons().FindLast(b => b.name == name);
		if (button == null) { Console.WriteLine("No visible button named " + name); return; }
		// OnClick goes to every component on the button's object, including its UIButtonMessage,
		// which passes on the message that Scenes.Button set up.
		button.gameObject.SendMessage("OnClick");
		// One frame runs so the click's effects are in place before the next command.
		Engine.Frame();
	}

	/// <summary>A button's own and its children's texts, and whether its "Lock" child shows.</summary>
	static string Caption(GameObject go)
	{
		List<string> texts = new List<string>();
		UILabel label = go.GetComponent<UILabel>();
		// The button's own label is read without an active check, since Buttons already found the
		// button visible.
		if (label) texts.Add(label.text);
		for (int i = 0; i < go.transform.childCount; i++)
		{
			Transform child = go.transform.GetChild(i);
			// Child labels are read only when the child is active; its scale is not checked.
			if (child.GetComponent<UILabel>() && child.gameObject.activeSelf) texts.Add(child.GetComponent<UILabel>().text);
			// Any child named "Name" must carry a UISprite, as the dancer cards' Name child does,
			// or this line throws.
			if (child.name == "Name") texts.Add(child.GetComponent<UISprite>().spriteName);
		}
		Transform lockImage = go.transform.Find("Lock");
		// For a map button captioned "USA" with an empty "Stars" label, texts is ["USA",""],
		// giving ` "USA "`, plus " (locked)" while its Lock child is active. With no texts, only
		// the lock part can appear.
		return (texts.Count > 0 ? " \"" + string.Join(" ", texts) + "\"" : "") + (lockImage && lockImage.gameObject.activeSelf ? " (locked)" : "");
	}

	static bool OnButton(Transform t)
	{
		// Only one level up is checked, so a label two levels below a button is still listed as a
		// label.
		return t.GetComponent<UIButtonMessage>() || (t.parent && t.parent.GetComponent<UIButtonMessage>());
	}

	static void Show()
	{
		List<string> panels = new List<string>(), labels = new List<string>(), buttons = new List<string>();
		foreach (Transform t in (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			UIWidget widget = t.GetComponent<UIWidget>();
			// Panel names come from Scenes.panels. Objects with a UIWidget also show their width,
			// such as SettingsPanel, whose sprite starts at width 0.
			if (Scenes.panels.Contains(t.name)) panels.Add(t.name + (widget ? " (width " + widget.width + ")" : ""));
		}
		foreach (UIButtonMessage button in Buttons()) buttons.Add(button.name + Caption(button.gameObject));
		foreach (UILabel label in (UILabel[])UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
			if (label.text != "" && Visible(label.transform) && !OnButton(label.transform)) labels.Add(label.name + ": " + label.text);
		Console.WriteLine("Scene: " + Engine.SceneName(Application.loadedLevel));
		Console.WriteLine("Panels: " + string.Join(", ", panels));
		Console.WriteLine("Buttons: " + string.Join(", ", buttons));
		Console.WriteLine("Labels: " + string.Join(" | ", labels));
		foreach (UITexture picture in (UITexture[])UnityEngine.Object.FindObjectsOfType(typeof(UITexture)))
			if (picture.mainTexture) Console.WriteLine("Picture: " + picture.mainTexture.name);
		foreach (Animation animation in (Animation[])UnityEngine.Object.FindObjectsOfType(typeof(Animation)))
		{
			List<string> playing = new List<string>();
			// Iterating an Animation yields its states; the enabled ones are listed as playing.
			foreach (AnimationState state in animation) if (state.enabled) playing.Add(state.name);
			// The heading is the yaw of the rotated forward vector: 0 degrees faces +z.
			// Euler(0,90,0) turns forward into (1,0,0), and atan2(1,0) gives 90 degrees.
			Vector3 facing = animation.transform.rotation * Vector3.forward;
			Console.WriteLine("Animation: " + animation.name + " at " + animation.transform.position + " facing " +
				Math.Round(Math.Atan2(facing.x, facing.z) * 180 / Math.PI) + " degrees, playing " + string.Join(", ", playing));
		}
		foreach (UIViewport viewport in (UIViewport[])UnityEngine.Object.FindObjectsOfType(typeof(UIViewport)))
		{
			Camera camera = viewport.GetComponent<Camera>();
			Console.WriteLine("Viewport: " + viewport.name + " rect " + camera.rect + " size " + camera.orthographicSize.ToString("F2", CultureInfo.InvariantCulture));
		}
		// Only the Gameplay scene has a BalletScoreManager. Scenes.Gameplay puts the game
		// controller and time manager on the same object, so their instances are read alongside
		// it.
		if (BalletScoreManager.instance)
		{
			BalletScoreManager score = BalletScoreManager.instance;
			Console.WriteLine("Score: " + score.currentActScore.ToString("F1", CultureInfo.InvariantCulture) + " of " + BalletGameController.instance.maxScoreInCurrentAct +
				", bar " + score.scorebar.value.ToString("F2", CultureInfo.InvariantCulture) + ", stars " + score.starsEarned);
			// " hidden" is added when the clock label is not active in the hierarchy.
			Console.WriteLine("Clock: " + BalletTimeManager.instance.timeLabel.text + " (" + BalletTimeManager.instance.timeLabel.color + ")" +
				(BalletTimeManager.instance.timeLabel.gameObject.activeInHierarchy ? "" : " hidden") + ", state " + Game.gameState + ", time scale " + Time.timeScale);
		}
	}
}
