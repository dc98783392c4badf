// Stands in for the Unity engine: EventTrigger, whose pointer methods the host calls in place of
// Unity's EventSystem, and PointerEventData.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
	}

	public class EventTrigger : MonoBehaviour
	{
		public virtual void OnPointerDown(PointerEventData eventData)
		{
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
		}
	}
}
