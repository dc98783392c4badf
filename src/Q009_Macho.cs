/*
 * Hands out the m_hane item once, after a click or after a drag upward of more than 20 units from
 * the press. GetHane plays the sounds and the start animation and sets m_animWait. Update then
 * waits for that animation to end before giving m_hane to the scene's item list. Presses are
 * ignored while it waits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q009_Macho : ItemObject {
	[SerializeField] private ItemObjectEvent m_event;
	[SerializeField] private ItemObject m_hane;

	[SerializeField] private AudioClip m_se;
	
	private bool m_touchFlag;
	private int m_touchId;
	private Vector2 m_touchPos;

	/// <summary>
	/// True from GetHane until the start animation finishes.
	/// </summary>
	private bool m_animWait;
	private bool m_getHane;
	
	//--------------------------------------
	protected void Start() {
		base.Start();
		m_event.SetItemObject(this);
	}

	//--------------------------------------
	public override void OnPointerDown(PointerEventData data) {
		if(m_animWait) return;
		
		if(m_touchFlag == false && data.pointerId >= -1) {
			m_touchId = data.pointerId;
			m_touchPos = AliTouch.GetTouchPos(m_touchId);

			m_touchFlag = true;
		}
	}

	//--------------------------------------
	public override void OnClick() {
		GetHane();
	}

	//--------------------------------------
	public void GetHane() {
		// Stops a second award when a click and a drag both fire.
		if(m_getHane) return;
		m_getHane = true;
		
		PlaySe(m_se);
		PlayClickSe();
		
		m_mainImage.GetComponent<Animator>().SetTrigger("Start");
		m_touchFlag = false;
		m_animWait = true;
	}
	
	//--------------------------------------
	private void Update() {
		//--------------------------------------
		if(m_touchFlag) {
			var alive = AliTouch.IsTouch(m_touchId);
			if(alive) {
				var pos = AliTouch.GetTouchPos(m_touchId);
				// Only upward movement counts; sideways movement is ignored.
				var dis = pos.y - m_touchPos.y;
				if(dis > 20) {
					GetHane();
				}
			}
			else {
				m_touchFlag = false;
			}
		}
		else if(m_animWait) {
			var info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			// normalizedTime reaches 1 at the end of one playthrough of layer 0's current state.
			if(1.0f <= info.normalizedTime) {
				m_animWait = false;
				m_scene.SetItemList(m_hane);
			}
		}
	}
}
