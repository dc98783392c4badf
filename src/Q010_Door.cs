/*
 * The door opens only when CheckNumber succeeds for the pairs (0, 3), (1, 2), (2, 6) and (3, 8);
 * the first failure returns false.
 */
using UnityEngine;

//--------------------------------------
public class Q010_Door : DoorObject {
	//--------------------------------------
	protected override bool IsSuccess() {
		if(this.CheckNumber(0, 3) == false) return false;
		if(this.CheckNumber(1, 2) == false) return false;
		if(this.CheckNumber(2, 6) == false) return false;
		if(this.CheckNumber(3, 8) == false) return false;
		
		return true;
	}
}
