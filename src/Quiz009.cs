/*
 * Picks the help number from the first unfinished step, tested in order: fog erased, wiped area
 * reached in Q009_Kagami, Q009_KankisenBlue clicked, Q009_Kankisen stopped.
 */
using UnityEngine;

//--------------------------------------
public class Quiz009 : QuizData {
	//--------------------------------------
	public override int GetHelpNo() {
		var kankisen = m_scene.GetItemClass<Q009_Kankisen>();
		if(kankisen.IsFogErase() == false) return 30;

		var kagami = m_scene.GetItemClass<Q009_Kagami>();
		if(kagami.IsDrawKankisen() == false) return 31;

		var kankisenBlue = m_scene.GetItemClass<Q009_KankisenBlue>();
		// Help 35 falls between 31 and 32 in step order.
		if(kankisenBlue.IsDraw() == false) return 35;

		if(kankisen.IsStop() == false) return 32;
		
		return 33;
	}
}
