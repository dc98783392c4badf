/*
 * Lets the player drag one object onto a target. Release within range snaps it onto the target and
 * sets success permanently; otherwise it springs back to its start. OnPointerDown records the
 * pointer and Update follows it through AliTouch until release. Q006_Obake reads IsSuccess.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q006_Batu : ItemObject
{
	[SerializeField]
	private Transform	m_successObject;
	[SerializeField]
	private Transform	m_batuObject;
	[SerializeField]
	private ItemObjectEvent	m_event;

	private bool		m_touchFlag;
	private bool		m_successFlag;
	private int			m_touchId;
	private Vector2		m_touchPos;
	private Vector2		m_firstPos;

	public bool IsSuccess()
	{
		return(m_successFlag);
	}

	void Start()
	{
		base.Start();

		m_event.SetItemObject(this);

		m_firstPos = m_batuObject.position;
	}

	public override void OnPointerDown(PointerEventData data)
	{
		if(m_successFlag){
			return;
		}

		if(!m_touchFlag && -1 <= data.pointerId){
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

				m_batuObject.position = d + m_firstPos;
			}
			else{
				Vector3 d = m_batuObject.position - m_successObject.position;
				Debug.Log(d);
				// Uses squared distance in x and y only, so a value below 3000 means within about
				// 54.8 units of the target.
				if((d.x * d.x + d.y * d.y) < 3000.0f){
					m_batuObject.position = m_successObject.position;
					m_successFlag = true;
				}
				else{
					m_batuObject.position = m_firstPos;
				}

				m_touchFlag = false;
			}
		}
	}
}
