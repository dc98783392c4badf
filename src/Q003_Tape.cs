/*
 * Clicking hides its main image, calls StartItemList and opens its detail.
 */
using UnityEngine;
public class Q003_Tape : ItemObject {
	public override void OnClick() {
		PlayClickSe();
		m_mainImage.SetActive(false);
		StartItemList();
		StartDetailWindow();
	}
	private void Update () {
	}
}
