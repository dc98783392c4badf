/*
 * Holds an angle that presses on the detail view turn in 10-degree steps. A short tap turns it
 * once on release. Holding for 0.5 s turns it once, then again every 0.1 s. Q003_AC reads the
 * angle through GetRot and IsStraight.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Q003_Needle : ItemObject {
	[SerializeField]
	private GameObject m_rotObject;
	[SerializeField]
	private GameObject m_rotListObject;
	[SerializeField]
	private int m_rot;
	[SerializeField]
	private ItemObjectEvent m_event;
	[SerializeField]
	private AudioClip m_se;

	const float BUTTON_START_TIME = 0.5f;
	const float BUTTON_FRAME_TIME = 0.1f;

	private bool m_touchFlag;
	private int m_touchId;
	private float m_touchTimer;
	private void Start(){
		m_event.SetItemObject(this);
		base.Start();
		
	}
	public bool IsStraight() {
		return (m_rot==0);
	}
	public int GetRot() {
		return m_rot;
	}
	public override void OnPointerDown(PointerEventData data) {
		if(m_touchFlag == false) {
			if(data.pointerId >= -1){
				m_touchId = data.pointerId;
				m_touchFlag = true;
				m_touchTimer = 0;
			}
		}
	}
	public void DetailClick() {
		PlaySe(m_se);
		// Steps down by 10 and wraps, so 0 becomes 350.
		m_rot-=10;
		if(m_rot<0) {
			m_rot = 350;
		}
		RectTransform rt = m_rotObject.GetComponent<RectTransform>();
		Quaternion rot = Quaternion.Euler(0f,0f,m_rot);
		rt.rotation = rot;
		rt = m_rotListObject.GetComponent<RectTransform>();
		rt.rotation = rot;
	}

	private void Update(){
		if(m_touchFlag) {
			if(AliTouch.IsTouch(m_touchId)) {
				float time = m_touchTimer;
				time += Time.deltaTime;
				if(time >= BUTTON_START_TIME) {
					// If the timer goes from 0.58 to 0.61, count is 1 and t = 0.58 - 0.5 - 0.1 =
					// -0.02, so a repeat slot began this frame and one turn fires. From 0.52 to
					// 0.55, t is 0.02 and nothing fires.
					int count = (int)((time - BUTTON_START_TIME) / BUTTON_FRAME_TIME);
					float t = m_touchTimer - BUTTON_START_TIME - (BUTTON_FRAME_TIME * count);
					if(t < 0) {
						DetailClick();
					}
				}
				m_touchTimer = time;
			} else {
				if(m_touchTimer < BUTTON_START_TIME) {
					DetailClick();
				}
				m_touchFlag = false;
			}
		}
	}
}
