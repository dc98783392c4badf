/*
 * Pull-cord object. A press starts tracking one pointer, and dragging it down by more than 20
 * units plays the pull animation. After each completed pull, m_cnt picks the effect: the first
 * drops Q002_Binn, the second drops Q002_Ishi, and every later pull starts Q002_Fail.
 */
using UnityEngine; 
using UnityEngine.EventSystems;

public class Q002_Himo : ItemObject
{
	[SerializeField]
	private ItemObjectEvent		m_event;

	private bool	m_pull;
	private int		m_cnt;

	private bool		m_touchFlag;
	private int			m_touchId;
	private Vector2		m_touchPos;

	/////////////////////////////////////
	// 初期化
	/////////////////////////////////////
	new protected void Start()
	{
		base.Start();
		m_event.SetItemObject( this );
	}

	/// <summary>
	/// Clicks do nothing; input goes through OnPointerDown and Update.
	/// </summary>
	override public void OnClick() {
	}
	override public void OnPointerDown(PointerEventData data) {
		// Only one pointer is tracked and no new press is taken during a pull; in Unity's event
		// system, ids of -1 and above are the left mouse button and touches.
		if( !m_pull && !m_touchFlag && data.pointerId >= -1) {
			m_touchId = data.pointerId;
			m_touchPos = AliTouch.GetTouchPos( m_touchId );
			m_touchFlag = true;
		}
	}

	private void Update() {
		// 紐を引く処理
		if( m_touchFlag ) {
			if( AliTouch.IsTouch( m_touchId ) ) {
				float dy = AliTouch.GetTouchPos( m_touchId ).y - m_touchPos.y;
				// Measured from the press position; releasing the pointer before this distance
				// cancels the pull.
				if( dy < -20.0f ) {
					m_pull = true;
					m_mainImage.GetComponent<Animator>().SetTrigger("Start");
					m_touchFlag = false;
				}
			} else {
				m_touchFlag = false;
			}
		} else if( m_pull ) {
			// Acts from the next frame, once the animator is back in Idle, so an event fires once
			// per completed pull.
			if( m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Idle") ) {
				m_pull = false;
				if( m_cnt == 0 ) {
					Q002_Binn binn = GetItemClass<Q002_Binn>();
					binn.FallStart();
				} else if( m_cnt == 1 ) {
					Q002_Ishi ishi = GetItemClass<Q002_Ishi>();
					ishi.FallStart();
				} else {
					Q002_Fail fail = GetItemClass<Q002_Fail>();
					fail.AnimStart();
				}
				m_cnt++;
			}
		}
	}
}
