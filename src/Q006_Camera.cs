/*
 * Clicking hides the scene image, lists the item and opens its detail.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q006_Camera : ItemObject
{
	public override void OnClick()
	{
		PlayClickSe();

		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}	
}
