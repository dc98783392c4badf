/*
 * Shows, in its detail window, a number computed from the scene's current state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q010_Number : ItemObject {
	[SerializeField] private AliNumberImage m_number;
	[SerializeField] private Text m_text;

	//--------------------------------------
	private void Start() {
		base.Start();
		m_text.text = GlobalData.GetStringData("ST_QUIZ004");
	}

	//--------------------------------------
	public override void OnClick() {
		// Base 5 plus a fixed amount for each active condition. Example: light on and refrigerator
		// open, Q010_Concent and TV off, gives 5 + 3 + 3 = 11; everything active gives 19.
		var no = 5;
		
		// 電気@3
		if(this.GetItemClass<Q010_Light>().IsLight()) {
			no += 3;
		}
		
		// 配電盤@2
		if(this.GetItemClass<Q010_Concent>().IsSwitchOn()) {
			no += 2;
		}
		
		// テレビ@6
		if(this.GetItemClass<Q010_Tv>().IsSwitchOn()) {
			no += 6;
		}
		
		// 冷蔵庫@3
		var refrigerator = this.GetItemClass<Q010_Refrigerator>();
		if(refrigerator.IsOpen()) {
			no += 3;
		}
		
		m_number.SetNumber(no);
		PlayClickSe();
		StartDetailWindow();
	}
}
