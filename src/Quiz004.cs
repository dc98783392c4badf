/*
 * Returns help number 17 once Q004_Keiji has taken the glass, otherwise 16.
 */
using UnityEngine;

public class Quiz004 : QuizData {
	public override int GetHelpNo() {
		var keiji = m_scene.GetItemClass<Q004_Keiji>();
		if(keiji.IsGlass()) {
			return 17;
		} else {
			return 16;
		}
	}
}
