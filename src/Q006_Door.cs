/*
 * Opens only when CheckNumber passes for each of slots 0 through 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q006_Door : DoorObject
{
	protected override bool IsSuccess()
	{
		if(CheckNumber(0, 1) && CheckNumber(1, 2) && CheckNumber(2, 6) && CheckNumber(3, 2)){
			return(true);
		}

		return(false);
	}
}
