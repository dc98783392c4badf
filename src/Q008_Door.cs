/*
 * Opens only when CheckNumber passes for each of slots 0 through 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q008_Door : DoorObject
{
	protected override bool IsSuccess()
	{
		if(CheckNumber(0, 2) && CheckNumber(1, 3) && CheckNumber(2, 3) && CheckNumber(3, 6)){
			return(true);
		}

		return(false);
	}
}
