// Stands in for the Unity engine: UnityEvent and the UI components Text, Image, Button and
// ScrollRect (state only; no drawing).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> m_listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { m_listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction a in m_listeners.ToArray()) a();
		}

		// A copy for Instantiate: listeners aimed into the copied hierarchy aim at the copies.
		internal UnityEvent Copy(Dictionary<object, object> map)
		{
			var e = (UnityEvent)System.Activator.CreateInstance(GetType());
			foreach (UnityAction a in m_listeners) e.m_listeners.Add((UnityAction)Object.Remap(a, map));
			return e;
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_color = Color.white;

		public Color color { get { return m_color; } set { m_color = value; } }
	}

	public class Text : Graphic
	{
		[SerializeField] string m_text = "";

		public string text { get { return m_text; } set { m_text = value; } }
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_sprite;

		public Sprite sprite { get { return m_sprite; } set { m_sprite = value; } }
		/// <summary>
		/// With no sprite this stub gives null; Unity's Image then gives its material's main
		/// texture or a default white texture.
		/// </summary>
		public Texture mainTexture { get { return m_sprite == null ? null : m_sprite.texture; } }
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField] bool m_interactable = true;
		[SerializeField] ButtonClickedEvent m_onClick = new ButtonClickedEvent();

		public bool interactable { get { return m_interactable; } set { m_interactable = value; } }
		public ButtonClickedEvent onClick { get { return m_onClick; } }
	}

	public class ScrollRect : MonoBehaviour
	{
		[SerializeField] float m_verticalNormalizedPosition = 1;

		public float verticalNormalizedPosition { get { return m_verticalNormalizedPosition; } set { m_verticalNormalizedPosition = value; } }
	}
}
