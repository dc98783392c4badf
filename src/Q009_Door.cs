/*
 * Opens only when CheckNumber passes for each of slots 0 through 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q009_Door : DoorObject
{
	protected override bool IsSuccess()
	{
		if(CheckNumber(0, 1) && CheckNumber(1, 9) && CheckNumber(2, 5) && CheckNumber(3, 8)){
			return(true);
		}

		return(false);
	}
}
