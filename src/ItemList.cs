/*
 * Shows a paged inventory of ItemObject entries in a fixed set of slot transforms under ListImage,
 * with left and right buttons that flip pages. Items enter through AddItemList and leave through
 * DeleteItemList, which rebuilds the visible page; both first cancel any drag in progress. Slots
 * report presses through ItemListEvent to OnListTouch, which records one pointer. Update then
 * follows that pointer and offsets the item's image while it is held. On release the item is
 * dropped on the scene through m_scene.ItemClick if it moved far enough, and is clicked in place
 * otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//--------------------------------------
public class ItemList : MonoBehaviour {
	// LRボタン
	private GameObject m_leftButton;
	private GameObject m_rightButton;

	// リストのイメージ
	private GameObject m_listImage;
	/// <summary>
	/// Slot transforms taken from the children of ListImage in Start; slot i shows item m_page *
	/// ITEM_LIST_MAX + i.
	/// </summary>
	private List<Transform>  m_listListParent = new List<Transform>();		//!< リストの親
	
	// ページ
	private int m_page;
	
	// リストオブジェクト
	private List<ItemObject> m_listObject = new List<ItemObject>();

	// ページあたりのリスト最大数
	private int ITEM_LIST_MAX = 5;

	// その他
	private bool m_touchFlag;
	/// <summary>
	/// Set once the held pointer has moved more than 5 units from where it went down; on release it
	/// decides between a drop and a click.
	/// </summary>
	private bool m_touchMoveFlag;
	/// <summary>
	/// Pointer id of the tracked press, as given by PointerEventData.
	/// </summary>
	private int	m_touchId;
	/// <summary>
	/// Index into m_listObject, not a slot number.
	/// </summary>
	private int m_touchItemNo;
	/// <summary>
	/// Pointer positions at the press and in the latest frame, used for the drag offset and the
	/// drop point.
	/// </summary>
	private Vector2 m_touchPos;
	private Vector2 m_lastTouchPos;
	
	/// <summary>
	/// Receives drops, clicks and sound requests, so it must be set through SetScene before a press
	/// is released or a page button is clicked.
	/// </summary>
	private GameParentScene m_scene;
	public void SetScene(GameParentScene scene) {
		m_scene = scene;
	}

	//--------------------------------------
	private void Start () {
		//--------------------------------------
		m_leftButton = this.transform.Find("LeftButton").gameObject;
		m_rightButton = this.transform.Find("RightButton").gameObject;
		m_listImage = this.transform.Find("ListImage").gameObject;
		m_touchFlag = false;
		
		//--------------------------------------
		ITEM_LIST_MAX = m_listImage.transform.childCount;
		// The initial 5 is overwritten by the number of ListImage children, so the page size
		// follows the layout. Every child needs an ItemListEvent, which is told its slot index.
		for(var i = 0; i < ITEM_LIST_MAX; i++) {
			var t = m_listImage.transform.GetChild(i);
			var c = t.GetComponent<ItemListEvent>();
			c.SetItemList(i, this);
			m_listListParent.Add(t);
		}
		
		//--------------------------------------
		LRButtonInteractable(false);
	}

	/// <summary>
	/// Detaches every item from its slot, returns to page 0 and disables both page buttons.
	/// </summary>
	public void Reset() {
		m_touchFlag = false;
		for(var i = 0; i < m_listObject.Count; i++) {
			m_listObject[i].UnsetListItem();
		}
		m_listObject.Clear();
		m_page = 0;
		LRButtonInteractable(false);
	}

	//--------------------------------------
	private void LRButtonInteractable(bool setFlag) {
		// Both buttons always share one state; they are enabled only while the list spans more
		// than one page.
		var b1 = m_rightButton.GetComponent<Button>();
		b1.interactable = setFlag;
		var b2 = m_leftButton.GetComponent<Button>();
		b2.interactable = setFlag;
	}


	//--------------------------------------
	private Vector3 GetPosition() {
		var c = this.GetComponent<RectTransform>();
		return c.localPosition;
	}

	//--------------------------------------
	public void AddItemList(ItemObject obj) {
		// マウスはさみっぱなしはキャンセルする
		if(m_touchFlag) {
			// Restore the dragged image before clearing the flag, because ResetListItemPos does
			// nothing once m_touchFlag is false.
			ResetListItemPos();
			m_touchFlag = false;
		}
		
		//--------------------------------------
		for(var i = 0; i < m_listObject.Count; i++) {
			if(m_listObject[i] == obj) {
				// 指定オブジェクトがすでにリストに入ってるので追加しない
				return;
			}
		}
		
		//--------------------------------------
		m_listObject.Add(obj);
		
		//--------------------------------------
		// その時点のページの範囲だったら画面に表示
		if(
			((ITEM_LIST_MAX * m_page) < m_listObject.Count) &&
			(m_listObject.Count <= ITEM_LIST_MAX * (m_page + 1))
		) {
			// Slot for the new last item. Example with ITEM_LIST_MAX 5 on page 1: the count
			// becomes 7, which lies in 6..10, so the item goes to slot 7 - 5 - 1 = 1. Items added
			// beyond the current page appear only when their page is opened.
			var pageCount = m_listObject.Count - ITEM_LIST_MAX * m_page - 1;
			m_listObject[m_listObject.Count-1].SetListItem(m_listListParent[pageCount]);
		}
		
		//--------------------------------------
		// リストの数によってLRボタンのインタラクタブルを変更
		if(m_listObject.Count > ITEM_LIST_MAX) {
			// With a page size of 5, six or more items means a second page exists.
			LRButtonInteractable(true);
		}
	}
	
	//--------------------------------------
	public void DeleteItemList(ItemObject obj) {
		// マウスはさみっぱなしはキャンセルする
		if(m_touchFlag) {
			ResetListItemPos();
			m_touchFlag = false;
		}

		// Rebuilds the current page with obj removed; if that page is now empty, ListPageChange
		// falls back to page 0. Example: with 6 items on page 1, deleting the sixth leaves 5, and
		// 5 * 1 >= 5 sends the view to page 0.
		ListPageChange(m_page, obj);
		if(m_listObject.Count <= ITEM_LIST_MAX) {
			LRButtonInteractable(false);
		}
	}

	//--------------------------------------
	private void Update() {
		// Follows the pointer recorded by OnListTouch until AliTouch no longer reports it as down.
		if(m_touchFlag) {
			var alive = AliTouch.IsTouch(m_touchId);
			if(alive) {
				m_lastTouchPos = AliTouch.GetTouchPos(m_touchId);
				var dis = m_lastTouchPos - m_touchPos;
				// Applied every frame, so the item image follows the pointer relative to where it
				// was pressed.
				m_listObject[m_touchItemNo].SetListImagePos(dis);
				// 25 is a squared distance, so the threshold is a move of more than 5 units; once
				// set, the flag stays set even if the pointer comes back.
				if(!m_touchMoveFlag && dis.x * dis.x + dis.y * dis.y > 25) {
					m_touchMoveFlag = true;
				}
			}
			else {
				// Put the image back before deciding what the release means; ResetListItemPos
				// needs m_touchFlag still true, so the flag is cleared last.
				ResetListItemPos();
				if(m_touchMoveFlag) {
					// A drag hands the item and the last pointer position, converted with
					// ChangeScreenPos, to the scene, which uses the item where it was dropped.
					m_scene.ItemClick(AliTouch.ChangeScreenPos(m_lastTouchPos), m_listObject[m_touchItemNo]);
				}
				else {
					// A press without movement counts as a click on the list entry.
					m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
					m_listObject[m_touchItemNo].OnItemListClick();
				}
				m_touchFlag = false;
			}
		}
	}

	//--------------------------------------
	private void ResetListItemPos() {
		if(m_touchFlag) {
			// リストの位置を戻す
			m_listObject[m_touchItemNo].SetListImagePos(new Vector2(0.0f, 0.0f));
		}
	}

	//--------------------------------------
	public void OnLRButtonClick(bool left) {
		// Page changes are refused while an item is held, so the held image is not detached from
		// its slot mid-drag.
		if(m_touchFlag) return;
		
		m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO);
		
		var p = m_page;
		// Last page index. Example: 11 items at 5 per page gives (11 - 1) / 5 = 2, so left on page
		// 0 wraps to 2 and right on page 2 wraps to 0. With no items, C# integer division gives 0,
		// so the page stays 0.
		var max = (m_listObject.Count - 1) / ITEM_LIST_MAX;
		if(left) {
			p--;
			if(p < 0) p = max;
		}
		else {
			p++;
			if(p > max) p = 0;
		}
		
		ListPageChange(p);
	}

	//--------------------------------------
	private void ListPageChange(int page, ItemObject obj = null) {
		// ページ削除
		for(var i = m_page * ITEM_LIST_MAX; i < (m_page + 1) * ITEM_LIST_MAX; i ++) {
			// The last page may be only partly filled, so the loop stops at the end of the list.
			if(i >= m_listObject.Count) break;
			m_listObject[i].UnsetListItem();
		}
		
		// Removal happens after the old page is detached and before it is redrawn, so later items
		// shift up into the freed slot. obj need not be on the current page.
		if(obj != null) m_listObject.Remove(obj);
		
		//--------------------------------------
		// ページ表示
		if(ITEM_LIST_MAX * page >= m_listObject.Count) page = 0;
		// Already clamped: a page whose first index lies past the end of the list becomes 0.
		m_page = page;
		
		for(var i = 0; i < ITEM_LIST_MAX; i++) {
			var no = m_page * ITEM_LIST_MAX + i;
			if(no >= m_listObject.Count) break;
			
			m_listObject[no].SetListItem(m_listListParent[i]);
		}
	}

	//--------------------------------------
	public void OnListTouch(int no, PointerEventData data) {
		// Only one press is tracked at a time. pointerId -1 is the left mouse button and touches
		// are 0 or more, so the right and middle mouse buttons are ignored.
		if(m_touchFlag == false && data.pointerId >= -1) {
			m_touchItemNo = m_page * ITEM_LIST_MAX + no;
			// A press on an empty slot of a partial page is ignored, and m_touchFlag stays false.
			if(m_listObject.Count <= m_touchItemNo) return;

			m_touchId = data.pointerId;
			m_touchMoveFlag = false;
			// Start position for the drag offset, read from AliTouch rather than from the event
			// data.
			m_touchPos = AliTouch.GetTouchPos(data.pointerId);
			m_touchFlag = true;
		}
	}
}
