/*
 * Runs a multi-step item puzzle as a state machine driven by Update and UI callbacks. In the first
 * state a vertical drag slides the detail images, and a drag past 300 units plays the Up
 * animations. A button then moves to the hole view, where dropping a Q003_Needle copies the
 * needle's angle and plays the Push animation. When that animation ends the needle leaves the item
 * list and the status becomes STATUS_TRI if the angle was 0, otherwise STATUS_FAILE, from which
 * OnFaileClick hands the needle back for another try. IsTri and IsFirst expose progress to other
 * classes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Q003_AC : ItemObject {
	private enum STATUS {
		STATUS_FIRST,
		STATUS_UP,
		STATUS_HOLL,
		STATUS_ANIM,
		STATUS_TRI,
		STATUS_FAILE,
	};
	private STATUS m_status;
	[SerializeField]
	private ItemObjectEvent m_event;
	[SerializeField]
	private RectTransform[] m_detailMoveImage;
	public RectTransform m_needleRot;
	private bool m_touchFlag;
	private int m_touchId;
	/// <summary>
	/// Set when Push is triggered so that the first Update afterwards skips reading normalizedTime.
	/// </summary>
	private bool m_animWait;
	private bool m_straight;
	private Vector2 m_touchPos;
	public bool IsTri() { return (m_status == STATUS.STATUS_TRI); }
	public bool IsFirst() { return (m_status == STATUS.STATUS_FIRST); }
	protected void Start() {
		base.Start();
		m_event.SetItemObject(this);
	}
	/// <summary>
	/// Starts tracking a press only when none is tracked, and only for pointer ids of -1 or more.
	/// </summary>
	public override void OnPointerDown(PointerEventData data) {
		if(m_touchFlag == false) {
			if(data.pointerId >= -1){
				m_touchPos = AliTouch.GetTouchPos(data.pointerId);
				m_touchId = data.pointerId;
				m_touchFlag = true;
			}
		}
	}
	//AC外観
	public override void OnClick() {
		PlayClickSe();
		m_mainImage.SetActive(false);
		StartItemList();
		StartDetailWindow();
	}
	public void OnFaileClick() {
		if (m_status == STATUS.STATUS_FAILE) {
			PlayClickSe();
			var needle = GetItemClass<Q003_Needle>();
			m_scene.SetItemList(needle);
			m_scene.StartDetailWindow(needle);
			m_detailImage.GetComponent<Animator>().SetTrigger("Back");
			m_status = STATUS.STATUS_UP;
		}
	}
	/// <summary>
	/// Acts only on a needle dropped in the detail view while in STATUS_HOLL; the result is always
	/// false.
	/// </summary>
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		if (!detail) {
			return false;
		}
		if(m_status == STATUS.STATUS_HOLL) {
			if (obj is Q003_Needle) {
				Quaternion rotation = Quaternion.Euler(0f, 0f, ((Q003_Needle)obj).GetRot());
				m_needleRot.localRotation = rotation;
				m_straight = ((Q003_Needle)obj).IsStraight();
				ChangeDetailWindowNG(true);
				m_animWait = true;
				m_detailImage.GetComponent<Animator>().SetTrigger("Push");
				m_status = STATUS.STATUS_ANIM;
			}
		}
		return false;
	}
	public void OnDetailUpClick(){
		if(m_status == STATUS.STATUS_UP) {
			PlayClickSe();
			m_status = STATUS.STATUS_HOLL;
			m_detailImage.GetComponent<Animator>().SetTrigger("Holl");
		}
	}
	public override void UnsetDetailWindow() {
		if(m_status == STATUS.STATUS_HOLL) {
			m_detailImage.GetComponent<Animator>().SetTrigger("Back");
			m_status = STATUS.STATUS_UP;
		}
		base.UnsetDetailWindow();
	}

	private void MoveDetaileImage(float y) {
		for(int i=0;i<m_detailMoveImage.Length;i++) {
			Vector3 pos = m_detailMoveImage[i].position;
			pos.y = y;
			m_detailMoveImage[i].position = pos;
		}
	}
	private void Update () {
		switch(m_status){
		case STATUS.STATUS_FIRST:
			if(m_touchFlag) {
				if(AliTouch.IsTouch(m_touchId)) {
					// Upward drag plus 10. Starting at y 100 and moving to y 250 gives 160, which
					// becomes the images' world y; a downward drag clamps to 0.
					float add = (AliTouch.GetTouchPos(m_touchId).y - m_touchPos.y)+10f;
					if(add < 0 ) {
						add = 0;
					}else if(add > 300 ){
						// Past 300 the drag counts as complete, and the status change keeps this
						// branch from running on later frames.
						m_status = STATUS.STATUS_UP;
						m_detailImage.GetComponent<Animator>().SetTrigger("Up");
						m_listImage.GetComponent<Animator>().SetTrigger("Up");
					}
					MoveDetaileImage(add);
				} else {
					// Releasing before the threshold snaps the images back to y 0.
					MoveDetaileImage(0);
					m_touchFlag = false;
				}
			}
			break;
		case STATUS.STATUS_ANIM:
			if(m_animWait) {
				m_animWait = false;
			} else {
				AnimatorStateInfo state = m_detailImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				// normalizedTime reaching 1 means the Push animation has played through once.
				if(1 <= state.normalizedTime) {
					m_detailImage.GetComponent<Animator>().SetTrigger("Tri");
					m_scene.UnsetItemList(GetItemClass<Q003_Needle>());
					ChangeDetailWindowNG(false);
					if(m_straight) {
						m_listImage.GetComponent<Animator>().SetTrigger("Tri");
						m_status = STATUS.STATUS_TRI;
					} else {
						m_status = STATUS.STATUS_FAILE;
					}
				}
			}
			break;
		}
		
	}
}
