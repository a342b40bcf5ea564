// Stand-in for the rest of the Unity engine that the scripts call: time, input, screen, cameras,
// ray casts, saved settings, resources, scene loading, animation, audio and the attributes.
// Audio and URLs are printed, not played or opened: there is no device here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool mouseDown, escapeDown;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }

		/// <summary>A touch at a screen point, seen by the next frame.</summary>
		public static void Tap(float x, float y) { mousePosition = new Vector3(x, y, 0); mouseDown = true; }
		/// <summary>The back key, seen by the next frame.</summary>
		public static void Back() { escapeDown = true; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>An orthographic ray through a screen point, along the camera's forward axis.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			// This stub always casts an orthographic ray, even when orthographic is false; Unity
			// casts a perspective camera's ray from its position through the point.
			Quaternion r = transform.rotation;
			float u = ((p.x / Screen.width - rect.x) / rect.width * 2 - 1) * orthographicSize * aspect;
			float v = ((p.y / Screen.height - rect.y) / rect.height * 2 - 1) * orthographicSize;
			return new Ray(transform.position + r * Vector3.right * u + r * Vector3.up * v, r * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Quaternion r = transform.rotation;
			Vector3 d = p - transform.position;
			float u = Vector3.Dot(d, r * Vector3.right) / (orthographicSize * aspect), v = Vector3.Dot(d, r * Vector3.up) / orthographicSize;
			return new Vector3((rect.x + (u + 1) / 2 * rect.width) * Screen.width, (rect.y + (v + 1) / 2 * rect.height) * Screen.height, Vector3.Dot(d, r * Vector3.forward));
		}
	}

	public class Collider : Component {}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest active box collider (axis-aligned) within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			// Only box colliders can be hit here, as axis-aligned boxes sized by localScale that
			// ignore rotation and parent scale; Unity tests every collider type with its full
			// transform.
			foreach (BoxCollider box in (BoxCollider[])Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				Vector3 c = box.transform.position + box.center, s = box.transform.localScale;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] min = { c.x - box.size.x * s.x / 2, c.y - box.size.y * s.y / 2, c.z - box.size.z * s.z / 2 };
				float[] max = { c.x + box.size.x * s.x / 2, c.y + box.size.y * s.y / 2, c.z + box.size.z * s.z / 2 };
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < min[i] || o[i] > max[i]) near = far + 1; continue; }
					float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
			}
			return hit.collider != null;
		}
	}

	/// <summary>Settings kept in memory; when file is set they are read from it and Save writes it.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static string file;

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Load()
		{
			values.Clear();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		}

		public static void Save()
		{
			// With no file set, Save keeps the values in memory only; Unity's Save writes them to
			// disk.
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object found) ? found : null; }
		/// <summary>
		/// Does nothing in this stub; Unity's version frees the assets that nothing references.
		/// </summary>
		public static void UnloadUnusedAssets() {}
	}

	public static class Application
	{
		public static bool quitRequested;

		public static void OpenURL(string url) { Console.WriteLine("Opened URL: " + url); }
		/// <summary>
		/// Only sets quitRequested and prints; Unity's Quit closes the running player.
		/// </summary>
		public static void Quit() { quitRequested = true; Console.WriteLine("Application quit"); }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel(int index) { Engine.RequestLoad(index, false); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("Log: " + message); }
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public WrapMode wrapMode;
		public float speed = 1, time;
		public int layer;
		public bool enabled;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, clip = clip }; }

		/// <summary>Plays a clip from its start, stopping the others on its layer.</summary>
		public bool Play(string name)
		{
			AnimationState played = this[name];
			if (played == null) return false;
			foreach (AnimationState s in states.Values) if (s.layer == played.layer) s.enabled = false;
			played.enabled = true;
			played.time = 0;
			return true;
		}

		void Update()
		{
			foreach (AnimationState s in states.Values)
				if (s.enabled && s.wrapMode != WrapMode.Loop && (s.time += Time.deltaTime * s.speed) >= s.clip.length) s.enabled = false;
		}
	}

	public class AudioClip : Object {}

	/// <summary>A one-shot sound prints its clip when played unmuted; a looping one (music) prints
	/// at the end of the frame in which it becomes audible.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake, mute;
		bool playing, heard;

		public void Play() { playing = loop; if (!loop && !mute && clip) Console.WriteLine("Sound: " + clip.name); }
		/// <summary>
		/// The delay is ignored and the clip starts at once; Unity waits delay seconds first.
		/// </summary>
		public void PlayDelayed(float delay) { Play(); }
		void OnEnable() { if (playOnAwake) Play(); }

		internal static void Announce()
		{
			foreach (AudioSource source in (AudioSource[])FindObjectsOfType(typeof(AudioSource)))
			{
				bool audible = source.playing && !source.mute && source.enabled;
				if (audible && !source.heard) Console.WriteLine("Music: " + source.clip.name);
				source.heard = audible;
			}
		}
	}

	public class Material
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Texture : Object {}
	public class Texture2D : Texture { public Texture2D(int width, int height) {} }

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class YieldInstruction {}
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute {}
	public class ExecuteInEditMode : Attribute {}
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
	public class RequireComponent : Attribute { public RequireComponent(Type type) {} }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.RequestLoad(name, false); }
		public static void LoadScene(int index) { Engine.RequestLoad(index, false); }
	}
}
