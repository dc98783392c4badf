/*
 * Clicking marks the item as taken for Q008_Macho, then hides it in the scene and lists it.
 */
using UnityEngine;

public class Q008_Jarashi : ItemObject
{
	private bool	m_get;


	public bool IsGet()
	{
		return(m_get);
	}

	public override void OnClick()
	{
		PlayClickSe();

		m_get = true;

		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}
}
