/*
 * Clicking hides the scene image, lists the item and opens its detail.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q005_Noko : ItemObject
{
	public override void OnClick()
	{
		PlayClickSe();

		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}
}
