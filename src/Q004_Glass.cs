using UnityEngine;

public class Q004_Glass : ItemObject {
	/// <summary>
	/// Clicking picks it up into the item list and shows its detail.
	/// </summary>
	public override void OnClick() {
		PlayClickSe();
		m_mainImage.SetActive(false);
		StartItemList();
		StartDetailWindow();
	}
	private void Update () {
	}
}
