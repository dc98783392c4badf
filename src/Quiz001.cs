//--------------------------------------
public class Quiz001 : QuizData {
	//--------------------------------------
	public override int GetHelpNo() {
		// Checked from the latest state back: 4 if the map is red, 3 if Q001_Binn is red, 2 if
		// both Q001_Binn and Q001_Ishi images are hidden, otherwise 1.
		var map = m_scene.GetItemClass<Q001_Map>();
		if(map.IsRed()) return 4;

		var binn = m_scene.GetItemClass<Q001_Binn>();
		if(binn.IsRed()) return 3;
		
		var ishi = m_scene.GetItemClass<Q001_Ishi>();
		if(binn.IsMainImageActiveSelf() == false && ishi.IsMainImageActiveSelf() == false) return 2;
		
		return 1;
	}
}
