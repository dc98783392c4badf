/*
 * Picks a help number from puzzle progress, checking stages in order so that the first unmet stage
 * decides. With the paper cut and Sannkaku taped but Q003_AC still in STATUS_FIRST, it returns 11.
 */
using UnityEngine;

public class Quiz003 : QuizData {
	public override int GetHelpNo() {
		var clock = m_scene.GetItemClass<Q003_Clock>();
		if(clock.IsTri2()) {
			return 15;
		} 

		var paper = m_scene.GetItemClass<Q003_Paper>();
		if(!paper.CheckSankaku()) {
			return 9;
		} 

		var tri = m_scene.GetItemClass<Q003_Sannkaku>();
		if(!tri.IsTri()) {
			return 10;
		}

		var ac = m_scene.GetItemClass<Q003_AC>();
		if(ac.IsFirst()) {
			return 11;
		}

		if(clock.IsNeedle()) {
			return 12;
		}

		if(!ac.IsTri()) {
			return 13;
		}

		return 14;
	}
}
