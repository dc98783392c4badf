/*
 * Event trigger that passes pointer-down events to its ItemObject, together with an extra argument
 * set by SetArgObject.
 */
using UnityEngine.EventSystems;

//--------------------------------------------------
/// <summary>
/// アイテム
/// </summary>
public class ItemObjectEvent : EventTrigger
{
	private ItemObject m_object = null;
	private object m_argObject = null;

	public void SetItemObject( ItemObject obj )
	{
		m_object = obj;
	}

	public void SetArgObject( object obj )
	{
		m_argObject = obj;
	}

	//----
	public override void OnPointerDown( PointerEventData data )
	{
		// Nothing is passed on until SetItemObject has been called.
		if ( m_object != null )
		{
			m_object.OnPointerDown( data, m_argObject );
		}
	}
}
