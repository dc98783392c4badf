// Stands in for the Unity engine: the frame loop and the host's side of it (Engine), Time,
// QualitySettings and Debug. Messages (Awake, Start, Update, OnDestroy) are found by name, public or
// private; the most derived declaration wins.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using NendUnityPlugin.AD.Video;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<Object> s_destroyQueue = new List<Object>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		// Callbacks of plugin stand-ins, delivered at the start of the next frame as a native SDK would.
		internal static List<Action> s_later = new List<Action>();
		internal static int s_buildDepth;
		internal static int s_assetDepth;
		internal static int s_frame;
		internal static float s_deltaTime = 1f / 60f;
		static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<GameObject>> s_prefabs = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, GameObject> s_assets = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static string s_pendingScene;

		public static bool IsQuit { get; internal set; }
		public static string SceneName { get; private set; } = "";
		public static event Action<string> SceneLoaded;

		public static void RegisterScene(string name, Action builder)
		{
			s_scenes[name] = builder;
		}

		public static void RegisterPrefab(string path, Func<GameObject> builder)
		{
			s_prefabs[path] = builder;
		}

		public static List<GameObject> Roots()
		{
			var list = new List<GameObject>();
			foreach (GameObject go in s_objects)
			{
				if ((object)go.transform.parent == null) list.Add(go);
			}
			return list;
		}

		public static void PointerDown(Vector2 screenPos) { Input.HostDown(screenPos); }
		public static void PointerMove(Vector2 screenPos) { Input.HostMove(screenPos); }
		public static void PointerUp() { Input.HostUp(); }

		public static void Run(float seconds)
		{
			double t = 0;
			while (t < seconds - 1e-4 && !IsQuit)
			{
				Step();
				t += s_deltaTime;
			}
		}

		public static void Step()
		{
			s_frame++;
			// A frame lasts a fixed 1/60 second times vSyncCount (at least one), so two frames
			// with vSyncCount 2 give deltaTime 1/30 each, unlike Unity, which measures the real
			// time between frames.
			s_deltaTime = Math.Max(1, QualitySettings.vSyncCount) / 60f;
			Input.BeginFrame();
			Action[] later = s_later.ToArray();
			s_later.Clear();
			foreach (Action a in later) a();
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
			{
				foreach (Component c in go.m_components)
				{
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			foreach (MonoBehaviour mb in list)
			{
				if (Alive(mb) && !mb.m_awoken) { mb.m_awoken = true; Send(mb, "Awake"); }
			}
			foreach (MonoBehaviour mb in list)
			{
				if (Alive(mb) && !mb.m_started) { mb.m_started = true; Send(mb, "Start"); }
			}
			foreach (MonoBehaviour mb in list)
			{
				if (Alive(mb) && mb.m_started) Send(mb, "Update");
			}
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (!Alive(co.m_owner)) { s_coroutines.Remove(co); continue; }
				// After its first step a routine resumes once in each later frame, and only an
				// unfinished AsyncOperation holds it longer, so any other yielded value waits just
				// one frame, where Unity would honour waits such as WaitForSeconds.
				if (co.m_frame >= s_frame) continue;
				var op = co.m_wait as AsyncOperation;
				if (op != null && !op.isDone) continue;
				if (!Resume(co)) s_coroutines.Remove(co);
			}
			foreach (GameObject go in SceneObjects())
			{
				foreach (Component c in go.m_components.ToArray()) c.Advance(s_deltaTime);
			}
			ApplyDestroys();
			if (s_pendingScene != null) LoadNow();
			Thread.Sleep(1);
		}

		public static void Reset()
		{
			foreach (GameObject go in s_objects)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
			}
			s_objects.Clear();
			s_destroyQueue.Clear();
			s_coroutines.Clear();
			s_later.Clear();
			s_scenes.Clear();
			s_prefabs.Clear();
			s_assets.Clear();
			s_pendingScene = null;
			s_buildDepth = 0;
			s_assetDepth = 0;
			s_frame = 0;
			s_deltaTime = 1f / 60f;
			SceneName = "";
			SceneLoaded = null;
			IsQuit = false;
			QualitySettings.vSyncCount = 0;
			Input.Clear();
			NendAdInterstitialVideo.TestFill = false;
		}

		internal static bool HasScene(string name)
		{
			return s_scenes.ContainsKey(name);
		}

		internal static void RequestScene(string name)
		{
			s_pendingScene = name;
		}

		internal static GameObject LoadPrefab(string path)
		{
			GameObject asset;
			Func<GameObject> builder;
			if (s_assets.TryGetValue(path, out asset)) return asset;
			if (!s_prefabs.TryGetValue(path, out builder)) return null;
			s_assetDepth++;
			try { asset = builder(); }
			finally { s_assetDepth--; }
			s_assets[path] = asset;
			return asset;
		}

		// Active scene objects, parents before children.
		internal static List<GameObject> SceneObjects()
		{
			var list = new List<GameObject>();
			foreach (GameObject root in Roots()) AddActive(root, list);
			return list;
		}

		static void AddActive(GameObject go, List<GameObject> list)
		{
			if (!go.m_active) return;
			list.Add(go);
			foreach (Transform t in go.transform.m_children) AddActive(t.gameObject, list);
		}

		static bool Alive(MonoBehaviour mb)
		{
			return !mb.m_destroyed && !mb.gameObject.m_destroyed && mb.gameObject.activeInHierarchy;
		}

		// Awake for the components of an active scene object and its children; held while a
		// scene builder runs and for assets.
		internal static void AwakeTree(GameObject go)
		{
			if (s_buildDepth > 0 || go.m_asset || go.m_destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.m_components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb != null && !mb.m_awoken && !mb.m_destroyed) { mb.m_awoken = true; Send(mb, "Awake"); }
			}
			foreach (Transform t in go.transform.m_children.ToArray()) AwakeTree(t.gameObject);
		}

		internal static bool Resume(Coroutine co)
		{
			try
			{
				if (!co.m_routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return false;
			}
			co.m_wait = co.m_routine.Current;
			co.m_frame = s_frame;
			return true;
		}

		static void Send(MonoBehaviour mb, string message)
		{
			Type type = mb.GetType();
			string key = type.FullName + ":" + message;
			MethodInfo m;
			if (!s_methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				s_methods[key] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		static void ApplyDestroys()
		{
			while (s_destroyQueue.Count > 0)
			{
				Object[] queue = s_destroyQueue.ToArray();
				s_destroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.m_destroyed) return;
			var go = o as GameObject;
			if (go != null)
			{
				Transform p = go.transform.m_parent;
				if ((object)p != null) p.m_children.Remove(go.transform);
				go.transform.m_parent = null;
				DestroyTree(go);
			}
			else if (o is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
			}
			else if (o is Component)
			{
				var c = (Component)o;
				c.gameObject.m_components.Remove(c);
				DestroyComponent(c);
			}
			else
			{
				o.m_destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray()) DestroyComponent(c);
			go.m_destroyed = true;
			s_objects.Remove(go);
			foreach (Transform t in go.transform.m_children.ToArray()) DestroyTree(t.gameObject);
		}

		static void DestroyComponent(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null && mb.m_awoken) Send(mb, "OnDestroy");
			c.m_destroyed = true;
		}

		static void LoadNow()
		{
			string name = s_pendingScene;
			s_pendingScene = null;
			foreach (GameObject root in Roots())
			{
				if (!root.m_keep) DestroyNow(root);
			}
			ApplyDestroys();
			SceneName = name;
			s_buildDepth++;
			try { s_scenes[name](); }
			finally { s_buildDepth--; }
			foreach (GameObject root in Roots()) AwakeTree(root);
			if (SceneLoaded != null) SceneLoaded(name);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.s_deltaTime; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Debug
	{
		/// <summary>
		/// Every Debug method here writes to standard error, where Unity writes to its console and
		/// player log.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.Error.WriteLine(e); }
	}
}
