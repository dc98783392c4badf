/*
 * Shows an image that responds to clicks only once Q009_Kagami reports the wiped area. The first
 * click starts its animation, and later clicks open the detail window. After Q009_Kankisen calls
 * RotateStop, dragging around the image turns it. Update converts each frame's pointer movement
 * into rotation around the image centre, using the quadrant that SetURFlag records.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q009_KankisenBlue : ItemObject {
	[SerializeField] private ItemObjectEvent m_event;
	[SerializeField] private Q009_Kagami m_kagami;
	/// <summary>
	/// Z rotation in degrees, kept in 0..360 by SetRotation.
	/// </summary>
	[SerializeField] private float m_rot;
	private RectTransform m_imageRect;

	private bool m_clickFirst;
	private bool m_touchFlag;
	
	/// <summary>
	/// Which side of the image centre the pointer is on; these flags choose the sign of each axis
	/// in Update.
	/// </summary>
	private bool m_touchUp;
	private bool m_touchRight;

	private bool m_stop;

	private int m_touchId;
	private Vector2 m_touchPos;

	private Vector2 m_imagePos;
	public bool IsDraw() {
		return m_clickFirst;
	}

	//--------------------------------------
	protected void Start() {
		base.Start();
		m_event.SetItemObject(this);
		// Rotation is applied to the event object's RectTransform, and its position is the centre
		// SetURFlag measures from.
		m_imageRect = m_event.GetComponent<RectTransform>();
		m_imagePos = AliTouch.ChageGamePos(m_imageRect.gameObject);
		SetRotation();
	}
	
	//--------------------------------------
	public void RotateStop() {
		m_mainImage.GetComponent<Animator>().SetTrigger("Stop");
		m_detailImage.GetComponent<Animator>().SetTrigger("Start");
		m_stop = true;
	}
	
	//--------------------------------------
	public override void OnClick() {
		if(m_kagami.IsDrawKankisen() == false) return;

		if(m_clickFirst == false) {
			PlayClickSe();
			m_clickFirst = true;
			m_mainImage.GetComponent<Animator>().SetTrigger("Start");
		}
		else {
			PlayClickSe();
			StartDetailWindow();
		}
	}
	//--------------------------------------
	public override void OnPointerDown(PointerEventData data) {
		// Dragging works only after RotateStop.
		if(m_stop == false) return;
		
		if(m_touchFlag == false && data.pointerId >= -1) {
			m_touchId = data.pointerId;
			m_touchPos = AliTouch.GetTouchPos(m_touchId);
			SetURFlag();
			m_touchFlag = true;
		}
	}

	//--------------------------------------
	private void SetURFlag() {
		// Measured in the same converted space as m_imagePos; a point exactly on a centre line
		// counts as up or right.
		var pos = AliTouch.ChangeScreenPos(m_touchPos);
		pos.x -= m_imagePos.x;
		pos.y -= m_imagePos.y;

		if(pos.y >= 0) m_touchUp = true;
		else m_touchUp = false;
		
		if(pos.x >= 0) m_touchRight = true;
		else m_touchRight = false;
	}

	//--------------------------------------
	private void SetRotation() {
		while(m_rot < 0) m_rot += 360;
		while(m_rot >= 360) m_rot -= 360;
		// Sets the world rotation, replacing any rotation inherited from parents.
		var q = Quaternion.Euler(0, 0, m_rot);
		m_imageRect.transform.rotation = q;
	}

	//--------------------------------------
	private void Update() {
		//--------------------------------------
		if(m_touchFlag) {
			var alive = AliTouch.IsTouch(m_touchId);
			if(alive) {
				var pos = AliTouch.GetTouchPos(m_touchId);
				var dis = pos - m_touchPos;
				var push = 0.0f;
				
				// Movement tangent to the centre turns the image. With the pointer above and right
				// of centre, moving left by 10 (dis.x = -10) gives push = 10, so m_rot grows by 5
				// degrees.
				if(m_touchUp) {
					push -= dis.x;
				}
				else {
					push += dis.x;
				}

				if(m_touchRight) {
					push += dis.y;
				}
				else {
					push -= dis.y;
				}
				
				m_touchPos = pos;
				// The quadrant is recomputed every frame because the pointer may cross the centre
				// lines.
				SetURFlag();
				
				// Half a degree per unit of tangential movement.
				m_rot += push * 0.5f;
				
				SetRotation();
			}
			else {
				m_touchFlag = false;
			}
		}
	}
}
