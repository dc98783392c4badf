// Stands in for the Unity engine: Object, GameObject, Component, MonoBehaviour, SerializeField,
// Instantiate (a deep copy of the hierarchy) and Destroy (at the end of the frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		internal bool m_destroyed;
		string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.m_destroyed;
			bool bn = (object)b == null || b.m_destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj)
		{
			if ((object)obj != null) Engine.s_destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if ((object)go == null) return;
			Transform t = go.transform;
			while ((object)t.parent != null) t = t.parent;
			t.gameObject.m_keep = true;
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject src = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			if ((object)parent != null) copy.transform.SetParent(parent, false);
			Engine.AwakeTree(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, true);
			go.m_active = src.m_active;
			map[src] = go;
			Transform st = src.transform, dt = go.transform;
			dt.m_localPosition = st.m_localPosition;
			dt.m_localScale = st.m_localScale;
			dt.m_localRotation = st.m_localRotation;
			((RectTransform)dt).sizeDelta = ((RectTransform)st).sizeDelta;
			map[st] = dt;
			foreach (Component c in src.m_components)
			{
				if (c is Transform) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_gameObject = go;
				go.m_components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in st.m_children)
			{
				Transform ct = CopyTree(child.gameObject, map).transform;
				ct.m_parent = dt;
				dt.m_children.Add(ct);
			}
			return go;
		}

		// Serialized fields (public, or marked SerializeField) are copied the way Unity copies them:
		// references into the copied hierarchy point at the copies; arrays, lists and UnityEvents are new.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(RectTransform); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		internal static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			if (v == null) return null;
			if (map.TryGetValue(v, out m)) return m;
			if (v is Array)
			{
				var a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				var l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(Remap(e, map));
				return l;
			}
			if (v is UnityEvent) return ((UnityEvent)v).Copy(map);
			if (v is Delegate)
			{
				Delegate r = null;
				foreach (Delegate d in ((Delegate)v).GetInvocationList())
				{
					object target = d.Target;
					object nt = target;
					if (target != null && !(target is Object) && target.GetType().IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false))
					{
						nt = CloneClosure(target, map);
					}
					else if (target != null)
					{
						nt = Remap(target, map);
					}
					r = Delegate.Combine(r, ReferenceEquals(nt, target) ? d : Delegate.CreateDelegate(d.GetType(), nt, d.Method));
				}
				return r;
			}
			if (!(v is Object) && v.GetType().IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false))
			{
				return CloneClosure(v, map);
			}
			// Any other reference, such as a plain class or a dictionary, is shared between
			// original and copy, whereas Unity deep-copies Serializable classes and does not copy
			// dictionaries at all.
			return v;
		}

		// A listener's captured variables that point into the copied hierarchy point at the copies.
		static object CloneClosure(object target, Dictionary<object, object> map)
		{
			object m;
			if (map.TryGetValue(target, out m)) return m;
			object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
			map[target] = copy;
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				f.SetValue(copy, Remap(f.GetValue(target), map));
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_keep;
		internal bool m_asset;
		RectTransform m_transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_asset = !inScene && Engine.s_assetDepth > 0;
			m_transform = new RectTransform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (!m_asset) Engine.s_objects.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; (object)t != null; t = t.parent)
				{
					if (!t.gameObject.m_active) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			m_active = value;
			if (value) Engine.AwakeTree(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T && !c.m_destroyed) return (T)(object)c;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.m_gameObject = this;
			m_components.Add(c);
			Engine.AwakeTree(this);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.name == name) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		internal virtual void Advance(float dt)
		{
		}
	}

	public class Behaviour : Component
	{
	}

	public class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal int m_frame;
		internal object m_wait;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine runs to its first yield at once even on an inactive object, where Unity
			// refuses with an error; the frame loop then drops it because its owner is not alive.
			var co = new Coroutine { m_owner = this, m_routine = routine };
			if (Engine.Resume(co)) Engine.s_coroutines.Add(co);
			return co;
		}
	}
}
