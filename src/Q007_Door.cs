/*
 * Fills two text labels from GlobalData strings at start. It opens only when CheckNumber passes
 * for each of slots 0 through 4.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Q007_Door : DoorObject
{
	public Text[]		m_text;

	void Start()
	{
		base.Start();

		m_text[0].text = GlobalData.GetStringData("ST_QUIZ008");
		m_text[1].text = GlobalData.GetStringData("ST_QUIZ009");
	}

	protected override bool IsSuccess()
	{
		if(CheckNumber(0, 2) && CheckNumber(1, 4) && CheckNumber(2, 0) && CheckNumber(3, 9) && CheckNumber(4, 7)){
			return(true);
		}

		return(false);
	}
}
