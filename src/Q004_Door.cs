/*
 * Succeeds only when all four CheckNumber calls, from (0,0) to (3,7), pass.
 */
using UnityEngine;

public class Q004_Door : DoorObject {
	protected override bool IsSuccess() {
		if(CheckNumber(0,0) && CheckNumber(1,3) && CheckNumber(2,2) && CheckNumber(3,7)) {
			return true;
		}
		return false;
	}
}
