/*
 * Always returns help number 34, whatever the scene state.
 */
using UnityEngine;

//--------------------------------------
public class Quiz010 : QuizData {
	//--------------------------------------
	public override int GetHelpNo() {
		return 34;
	}
}
