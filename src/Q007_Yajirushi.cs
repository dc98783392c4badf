/*
 * Each click turns the image 45 degrees clockwise until Q007_Circle calls AllSuccess after every
 * rotation matches. From then on, clicks are ignored and the image can be dragged instead. If it
 * is released close enough to its target, it snaps there and stays.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q007_Yajirushi : ItemObject
{
	[SerializeField]
	private int			m_rot;
	[SerializeField]
	private int			m_successRot;
	[SerializeField]
	private RectTransform	m_imageRect;
	[SerializeField]
	private	RectTransform	m_successPos;
	[SerializeField]
	private ItemObjectEvent	m_event;

	private bool		m_touchFlag;
	private bool		m_successFlag;
	private int			m_touchId;
	private Vector2		m_touchPos;
	private Vector2		m_firstPos;

	public bool IsRotSuccess()
	{
		return(m_rot == m_successRot);
	}

	public void AllSuccess()
	{
		m_successFlag = true;
	}

	void Start()
	{
		base.Start();

		m_event.SetItemObject(this);
	}

	public override void OnPointerDown(PointerEventData data)
	{
		if(m_successFlag == false){
			return;
		}

		if(!m_touchFlag && -1 <= data.pointerId){
			m_firstPos = m_imageRect.position;
			m_touchPos = AliTouch.GetTouchPos(data.pointerId);
			m_touchId = data.pointerId;
			m_touchFlag = true;
		}
	}

	void Update()
	{
		if(m_touchFlag){
			if(AliTouch.IsTouch(m_touchId)){
				Vector2 d = AliTouch.GetTouchPos(m_touchId) - m_touchPos;

				m_imageRect.position = d + m_firstPos;
			}
			else{
				Vector3 d = m_imageRect.position - m_successPos.position;

				// Snaps when within about 21.9 units (squared distance below 480); a miss leaves
				// the image where it was dropped.
				if((d.x * d.x + d.y * d.y) < 480.0f){
					m_imageRect.position = m_successPos.position;
					m_successFlag = true;
				}

				m_touchFlag = false;
			}
		}
	}

	public override void OnClick()
	{
		if(m_successFlag){
			return;
		}

		PlayClickSe();

		// Example: 0 − 45 gives −45, which wraps to 315, so starting from 0 the cycle runs 315,
		// 270, …, 45, 0.
		m_rot -= 45;
		if(m_rot < 0){
			m_rot = 315;
		}

		Quaternion qua = Quaternion.Euler(0.0f, 0.0f, m_rot);
		m_imageRect.rotation = qua;
	}		
}
