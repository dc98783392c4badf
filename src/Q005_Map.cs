/*
 * Plays the click sound and opens the detail window when clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q005_Map : ItemObject
{
	public override void OnClick()
	{
		PlayClickSe();

		StartDetailWindow();
	}
}
