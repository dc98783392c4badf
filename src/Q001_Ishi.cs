/*
 * Item that, when clicked, hides its scene image, moves into the item list and opens its detail
 * view; Q001_Binn reacts when it is later used there.
 */
using UnityEngine; 
using UnityEngine.EventSystems;

public class Q001_Ishi : ItemObject
{
	/////////////////////////////////////
	// 初期化
	/////////////////////////////////////
	private void Start()
	{
		base.Start();
	}

	/////////////////////////////////////
	// クリックされた
	/////////////////////////////////////
	override public void OnClick() {
		PlayClickSe();
		m_mainImage.SetActive( false );
		StartItemList();
		StartDetailWindow();
	}

	/////////////////////////////////////
	// 更新
	/////////////////////////////////////
	void Update () {
	}
}
