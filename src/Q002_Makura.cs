/*
 * Makura item that is either carried in the item list (IsGet) or placed back in the scene (IsPut).
 * Q002_Binn and Q002_Ishi read IsPut to decide whether a fall lands or breaks.
 */
using UnityEngine; 
using UnityEngine.EventSystems;

public class Q002_Makura : ItemObject
{
	private bool m_get;
	private bool m_put;

	public bool IsGet() {
		return m_get;
	}
	public bool IsPut() {
		return m_put;
	}

	/////////////////////////////////////
	// クリックされた
	/////////////////////////////////////
	override public void OnClick() {
		// It cannot be picked up while already carried or while the Binn rests on it.
		if( m_get == true ) { return; }
		Q002_Binn binn = GetItemClass<Q002_Binn>();
		if( binn.IsOnMakura() ) { return; }

		PlayClickSe();
		m_get = true;
		m_put = false;
		m_mainImage.GetComponent<Animator>().SetTrigger("Get");
		StartItemList();
		StartDetailWindow();
	}

	override protected bool _ItemClick( Vector2 pos, ItemObject obj, bool detail ) {

		// 詳細じゃない時に枕をクリック＝脱ぐ
		if( detail == false ) {
			// Using it from the item list outside the detail view places it back and removes it
			// from the list.
			if( obj is Q002_Makura ) {
				m_get = false;
				m_put = true;
				m_mainImage.GetComponent<Animator>().SetTrigger("Put");
				EndItemList();
			}
		}
		return false;
	}
}
