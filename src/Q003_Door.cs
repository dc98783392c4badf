/*
 * Succeeds only when all five CheckNumber calls, from (0,2) to (4,6), pass.
 */
using UnityEngine;

public class Q003_Door : DoorObject {
	protected override bool IsSuccess() {
		if(CheckNumber(0,2) && CheckNumber(1,5) && CheckNumber(2,1) && CheckNumber(3,9) && CheckNumber(4,6) ) {
			return true;
		}
		return false;
	}
}
