/*
 * An item with two grab points, left (0) and right (1), each wired through its own ItemObjectEvent
 * with its index as the argument. Pressing one starts tracking the pointer. Dragging far enough in
 * that side's direction, or calling OnHaneClick, plays the side's animation and adds the matching
 * m_hane entry to the item list. m_getHaneFlag lets this happen once per side.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q009_Hikouki : ItemObject
{
	[SerializeField]
	private ItemObjectEvent m_rightEvent;
	[SerializeField]
	private ItemObjectEvent	m_leftEvent;
	[SerializeField]
	private ItemObject[]	m_hane;

	private bool[]		m_getHaneFlag = new bool[2];

	private bool		m_touchFlag;
	private int			m_touchId;
	private Vector2		m_touchPos;
	private int			m_lrNo;


	protected void Start()
	{
		base.Start();

		m_getHaneFlag[0] = false;
		m_getHaneFlag[1] = false;

		m_rightEvent.SetArgObject(1);
		m_rightEvent.SetItemObject(this);

		m_leftEvent.SetArgObject(0);
		m_leftEvent.SetItemObject(this);
	}

	public override void OnPointerDown(PointerEventData data, object itemData)
	{
		if(!m_touchFlag && -1 <= data.pointerId){
			m_touchId = data.pointerId;
			m_touchPos = AliTouch.GetTouchPos(m_touchId);

			m_touchFlag = true;

			m_lrNo = (int)itemData;
		}
	}

	public void OnHaneClick(int no)
	{
		GetHane(no);
		m_touchFlag = false;
	}

	public override void OnClick()
	{
		PlayClickSe();

		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}		

	private void GetHane(int no)
	{
		if(m_getHaneFlag[no]){
			return;
		}

		m_getHaneFlag[no] = true;

		if(no == 0){
			PlayClickSe();
			m_detailImage.GetComponent<Animator>().SetTrigger("Left");
			m_listImage.GetComponent<Animator>().SetTrigger("Left");
			m_scene.SetItemList(m_hane[no]);
		}
		else{
			PlayClickSe();
			m_detailImage.GetComponent<Animator>().SetTrigger("Right");
			m_listImage.GetComponent<Animator>().SetTrigger("Right");
			m_scene.SetItemList(m_hane[no]);
		}
	}

	void Update()
	{
		if(m_touchFlag){
			if(AliTouch.IsTouch(m_touchId)){
				Vector2 d = AliTouch.GetTouchPos(m_touchId) - m_touchPos;

				if(m_lrNo == 0){
					d.y = -d.y;
				}
				else{
					d.x = -d.x;
				}

				// Example on the right side: a move of (−15, −10) becomes (15, −10), summing to 5,
				// which is too little; a move of (−25, 0) becomes (25, 0), summing to 25, which
				// takes that side's item.
				if(20.0f < (d.x + d.y)){
					GetHane(m_lrNo);
					m_touchFlag = false;
				}
			}
			else{
				m_touchFlag = false;
			}
		}
	}
}
