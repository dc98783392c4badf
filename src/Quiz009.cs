using UnityEngine;

//--------------------------------------
public class Quiz009 : QuizData {
	//--------------------------------------
	public override int GetHelpNo() {
		var obj1 = m_scene.GetItemClass<Q009_Kankisen>();
		if(obj1.IsFogErase() == false) return 30;

		var obj2 = m_scene.GetItemClass<Q009_Kagami>();
		if(obj2.IsDrawKnakisen() == false) return 31;

		var obj3 = m_scene.GetItemClass<Q009_KankisenBlue>();
		if(obj3.IsDraw() == false) return 35;

		if(obj1.IsStop() == false) return 32;
		
		return 33;
	}
}
