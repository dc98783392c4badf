/*
 * Opens only when CheckNumber passes for each of slots 0 through 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q005_Door : DoorObject
{
	protected override bool IsSuccess()
	{
		if(CheckNumber(0, 0) && CheckNumber(1, 4) && CheckNumber(2, 2) && CheckNumber(3, 3)){
			return(true);
		}

		return(false);
	}
}
