/*
 * A dish item that goes from FIRST to FOOD when Q008_CatFood is used on it in the detail view, and
 * from FOOD to ERASE when Q008_Macho calls StartErase. A child rect is wired through
 * ItemObjectEvent. Its first press zooms it 3×, later presses drag it within ±200 on each axis,
 * and a tap without movement resets it. Clicking the detail raises it only once Q008_CatFood has
 * drawn its text.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q008_Sara : ItemObject
{
	private enum STATUS
	{
		STATUS_FIRST,
		STATUS_FOOD,
		STATUS_ERASE,
	}

	[SerializeField]
	private RectTransform	m_sokoRect;

	private STATUS		m_status;
	private bool		m_upDraw;

	private bool		m_touchFlag;
	private bool		m_touchMoveFlag;
	private int			m_touchId;
	private Vector2		m_touchPos;
	private Vector2		m_lastPos;
	private Vector2		m_firstPos;


	public bool IsFood()
	{
		return(m_status == STATUS.STATUS_FOOD);
	}
		
	public void StartErase()
	{
		if(m_status != STATUS.STATUS_FOOD){
			return;
		}

		m_listImage.GetComponent<Animator>().SetTrigger("Erase");
		m_detailImage.GetComponent<Animator>().SetTrigger("Erase");

		m_status = STATUS.STATUS_ERASE;
	}

	void Start()
	{
		base.Start();

		m_sokoRect.GetComponent<ItemObjectEvent>().SetItemObject(this);
	}

	public override void OnClick()
	{
		PlayClickSe();

		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}

	public override void UnsetDetailWindow()
	{
		// Any state past FIRST may have raised or zoomed the view, so closing the window resets it
		// to the unzoomed origin.
		if(m_status != STATUS.STATUS_FIRST){
			m_detailImage.GetComponent<Animator>().SetBool("Up", false);
			m_sokoRect.position = new Vector2(0.0f, 0.0f);
			m_sokoRect.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_upDraw = false;
		}

		base.UnsetDetailWindow();
	}

	public void OnDetailClick()
	{
		if(m_status == STATUS.STATUS_FIRST){
			return;
		}

		if(!this.GetItemClass<Q008_CatFood>().IsDrawText()){
			return;
		}

		PlayClickSe();

		m_detailImage.GetComponent<Animator>().SetBool("Up", true);
	}		

	public override void OnPointerDown(PointerEventData data)
	{
		if(!m_upDraw){
			PlayClickSe();
			m_upDraw = true;
			m_sokoRect.localScale = new Vector3(3.0f, 3.0f, 1.0f);
		}
		else if(!m_touchFlag && -1 <= data.pointerId){
			m_touchMoveFlag = false;
			m_firstPos = m_sokoRect.position;
			m_touchPos = AliTouch.GetTouchPos(data.pointerId);
			m_touchId = data.pointerId;
			m_touchFlag = true;
		}
	}

	protected override bool _ItemClick(Vector2 pos, ItemObject obj, bool detail)
	{	
		if(!detail || m_status != STATUS.STATUS_FIRST){
			return(false);
		}

		if(obj is Q008_CatFood){
			PlayClickSe();
			m_detailImage.GetComponent<Animator>().SetTrigger("Food");
			m_listImage.GetComponent<Animator>().SetTrigger("Food");
			m_status = STATUS.STATUS_FOOD;

			((Q008_CatFood)obj).StartErase();
		}

		return(false);
	}

	void Update()
	{
		if(m_touchFlag){
			if(AliTouch.IsTouch(m_touchId)){
				m_lastPos = AliTouch.GetTouchPos(m_touchId);
				Vector2 d = m_lastPos - m_touchPos;

				if(!m_touchMoveFlag){
					// Movement counts once the finger is more than 5 units away (squared length
					// above 25).
					if(25.0f < (d.x * d.x + d.y * d.y)){
						m_touchMoveFlag = true;
					}
				}

				// Example: base (150, 0) plus a move of (80, −30) gives (230, −30), which is
				// clamped to (200, −30).
				d = m_firstPos + d;
				if(200.0f < d.x){
					d.x = 200.0f;
				}
				else if(d.x < -200.0f){
					d.x = -200.0f;
				}
				if(200.0f < d.y){
					d.y = 200.0f;
				}
				else if(d.y < -200.0f){
					d.y = -200.0f;
				}

				m_sokoRect.position = d;
			}
			else{
				// A release without movement counts as a tap and undoes the zoom.
				if(!m_touchMoveFlag){
					PlayClickSe();
					m_sokoRect.position = new Vector2(0.0f, 0.0f);
					m_sokoRect.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					m_upDraw = false;
				}

				m_touchFlag = false;
			}
		}
	}
}
