/*
 * Door whose lock opens only when its four positions hold 1, 8, 5 and 4. Its label text comes from
 * the string table entry ST_QUIZ001.
 */
using UnityEngine; 
using UnityEngine.UI; 
using UnityEngine.EventSystems;

public class Q001_Door : DoorObject
{
	[SerializeField]
	private Text		m_text;


	/////////////////////////////////////
	// 初期化
	/////////////////////////////////////
	private void Start()
	{
		base.Start();
		m_text.text = GlobalData.GetStringData("ST_QUIZ001");
	}

	/////////////////////////////////////
	// クリアチェック
	/////////////////////////////////////
	override protected bool IsSuccess() {
		if( CheckNumber(0, 1)
		&&	CheckNumber(1, 8)
		&&	CheckNumber(2, 5)
		&&	CheckNumber(3, 4)
		) {
			return true;
		}
		return false;
	}
}
