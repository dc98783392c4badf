/*
 * Door of the second puzzle. Six positions are checked for the opening combination. One particular
 * wrong combination closes the detail window and, once it has closed, starts the Q002_Fail
 * sequence.
 */
using UnityEngine; 
using UnityEngine.UI; 
using UnityEngine.EventSystems;

public class Q002_Door : DoorObject
{
	[SerializeField]
	private Text		m_text;

	private bool m_fail;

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
		if( CheckNumber(0, 8)
		&& CheckNumber(1, 5)
		&& CheckNumber(2, 5)
		&& CheckNumber(3, 9)
		&& CheckNumber(4, 3)
		&& CheckNumber(5, 8)
		) {
			return true;
		}

		// 間違っていてもCloseまで
		if( CheckNumber(0, 2)
		&&	CheckNumber(1, 1)
		&&	CheckNumber(2, 2)
		&&	CheckNumber(3, 2)
		&&	CheckNumber(4, 1)
		&&	CheckNumber(5, 5)
		) {
			m_fail = true;
			CloseDetailWindow();
		}
		return false;
	}
	/// <summary>
	/// Hides DoorObject's Update with new and calls it first; the fail start waits until the window
	/// is really closed.
	/// </summary>
	new protected void Update() {
		base.Update();

		if( m_fail && !IsDetailWindowOpen() ) {
			m_fail = false;

			Q002_Fail fail = GetItemClass<Q002_Fail>();
			fail.AnimStart();
		}
	}
}
