/*
 * Forwards pointer-down events from one list slot to its ItemList, together with the slot index
 * given to SetItemList.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class ItemListEvent : EventTrigger {
	private int m_no;
	private ItemList m_object;

	//--------------------------------------
	public void SetItemList(int no, ItemList obj) {
		m_no = no;
		m_object = obj;
	}

	//--------------------------------------
	public override void OnPointerDown(PointerEventData data) {
		// Presses that arrive before SetItemList has run are dropped.
		if(m_object != null) m_object.OnListTouch(m_no, data);
	}
}
