//--------------------------------------
public class Quiz002 : QuizData {
	//--------------------------------------
	public override int GetHelpNo() {
		// Checked from 8 down; 7 and 6 both need the Q002_Ishi image hidden and differ only by
		// IsBreak.
		var map = m_scene.GetItemClass<Q002_Map>();
		if(map.IsBlue()) return 8;
		
		var ishi = m_scene.GetItemClass<Q002_Ishi>();
		if(ishi.IsMainImageActiveSelf() == false) {
			if(ishi.IsBreak() == true) return 7;
			return 6;
		}
		
		return 5;
	}
}
