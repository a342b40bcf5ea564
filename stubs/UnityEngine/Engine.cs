// Stand-in for the Unity player loop and scene loader: the host registers scenes and resources,
// then runs frames; scripts get Awake, OnEnable, Start, Update, LateUpdate, OnDisable and
// OnDestroy by name, Invoke and coroutines on scaled time, and scene loads at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float time, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool makingAsset;
		static int building;
		static readonly List<GameObject> built = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<KeyValuePair<int, bool>> pendingLoads = new List<KeyValuePair<int, bool>>();
		internal static int loadedLevel;

		/// <summary>Errors the scripts threw, as Unity's console would log them.</summary>
		public static readonly List<string> errors = new List<string>();
		public const float frameTime = 1f / 30f;

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void AddResource(string path, Object asset) { resources[path] = asset; }
		public static string SceneName(int index) { return scenes[index].Key; }

		/// <summary>Makes a prefab: objects that live outside every scene until instantiated.</summary>
		public static GameObject Prefab(Func<GameObject> make)
		{
			makingAsset = true;
			try { return make(); } finally { makingAsset = false; }
		}

		/// <summary>Forgets every object, scene, resource and setting, as a new app start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.DestroyTree();
			objects.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); resources.Clear();
			pendingLoads.Clear(); errors.Clear(); built.Clear(); building = 0;
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Application.quitRequested = false;
		}

		internal static void RequestLoad(string name, bool additive)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the build");
			// An unknown scene name throws here, where Unity logs an error and loads nothing.
			RequestLoad(index, additive);
		}

		internal static void RequestLoad(int index, bool additive) { pendingLoads.Add(new KeyValuePair<int, bool>(index, additive)); }

		/// <summary>Runs the scene loads asked for during the frame, as Unity does at its end; a load
		/// asked for while a scene loads waits for the next frame.</summary>
		public static void LoadPending()
		{
			KeyValuePair<int, bool>[] loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (KeyValuePair<int, bool> load in loads)
			{
				if (!load.Value)
				{
					loadedLevel = load.Key;
					foreach (GameObject go in objects.ToArray())
						if (go.transform.parent == null && !go.persistent) go.DestroyTree();
				}
				Build(scenes[load.Key].Value);
			}
		}

		/// <summary>Creates objects whose Awake waits until all exist and their fields are set.</summary>
		public static void Build(Action make)
		{
			building++;
			try { make(); }
			finally
			{
				if (--building == 0)
				{
					GameObject[] made = built.ToArray();
					built.Clear();
					foreach (GameObject go in made)
						foreach (Component c in go.components.ToArray()) Wake(c);
				}
			}
		}

		internal static void Added(GameObject go, Component c)
		{
			if (go.asset) return;
			if (building > 0) { if (!built.Contains(go)) built.Add(go); }
			else if (go.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is Behaviour b) || c.destroyed || !c.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.isActiveAndEnabled) Call(b, "OnEnable", null);
		}

		internal static void Activation(GameObject go, bool nowActive)
		{
			if (go.asset || building > 0) return;
			if (nowActive) foreach (Component c in go.components.ToArray()) Wake(c);
			else
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour b && b.awoken)
					{
						if (b.enabled) Call(b, "OnDisable", null);
						coroutines.RemoveAll(r => r.owner == (object)b);
					}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activation(child.gameObject, nowActive);
		}

		internal static void Destroyed(Component c, bool wasActive)
		{
			if (c.destroyed) return;
			if (c is Behaviour b && b.awoken)
			{
				if (wasActive && b.enabled) Call(b, "OnDisable", null);
				Call(b, "OnDestroy", null);
			}
			c.destroyed = true;
			invokes.RemoveAll(i => i.target == (object)c);
			coroutines.RemoveAll(r => r.owner == (object)c);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0)) found = m;
			return methods[key] = found;
		}

		/// <summary>Calls a method by name, any access, with the value where it takes one.</summary>
		internal static void Call(Component target, string name, object value)
		{
			MethodInfo m = Method(target.GetType(), name);
			// A missing method is skipped without a message, including for Invoke and SendMessage,
			// where Unity logs an error.
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Report(target.GetType().Name + "." + name + ": " + e.InnerException); }
		}

		static void Report(string error)
		{
			errors.Add(error);
			Console.WriteLine("Error: " + error);
		}

		/// <summary>Advances a coroutine to its next yield; false when it has ended.</summary>
		internal static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e.ToString());
				return false;
			}
			// Any yield other than WaitForSeconds resumes on the next frame, so yielding another
			// coroutine does not wait for it to end, unlike Unity.
			c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}

		/// <summary>Runs one frame of the given real length.</summary>
		public static void Frame(float seconds = frameTime)
		{
			Time.unscaledDeltaTime = seconds;
			// A long frame's full length becomes deltaTime here, where Unity caps it at
			// Time.maximumDeltaTime.
			Time.deltaTime = seconds * Time.timeScale;
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour b && b.awoken) live.Add(b);
			foreach (Behaviour b in live)
				if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null); }
			foreach (Behaviour b in live) if (b.started && b.isActiveAndEnabled) Call(b, "Update", null);
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || (i.time -= Time.deltaTime) > 0) continue;
				if (i.rate < 0) invokes.Remove(i);
				else i.time += i.rate;
				Call(i.target, i.method, null);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c) || (c.wait -= Time.deltaTime) > 0) continue;
				if (!Step(c)) coroutines.Remove(c);
			}
			foreach (Behaviour b in live) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate", null);
			AudioSource.Announce();
			Input.mouseDown = Input.escapeDown = false;
			LoadPending();
		}

		/// <summary>Runs frames for the given span of real time.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f && !Application.quitRequested; t += frameTime) Frame();
		}

		/// <summary>Copies a prefab or object tree; references inside the tree point at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() => copy = CopyTree(original, null, map));
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.tag = source.tag;
			go.active = source.active;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(made);
				Added(go, made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			if (parent == null) CopyFields(map);
			return go;
		}

		static void CopyFields(Dictionary<Object, Object> map)
		{
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				if (pair.Key is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
				// Every instance field is copied, private ones included, and lists and other
				// non-Object references are shared by original and copy; Unity copies only
				// serialized fields and gives the copy values of its own.
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copied = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copied.SetValue(Remap(a.GetValue(i), map), i);
				return copied;
			}
			return value;
		}
	}
}
