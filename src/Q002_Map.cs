/*
 * Map object that shows the ST_QUIZ001 text and opens its detail view when clicked, without being
 * picked up. It responds only to a Q002_Binn already in its blue state. _ItemClick stores that
 * Binn and starts a state machine that Update advances once per frame: detail wait, sound and
 * animation. At the end it removes the Binn from the item list and stays in STATUS_BLUE.
 */
using UnityEngine; 
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Q002_Map : ItemObject
{
	[SerializeField]
	private AudioClip	m_se;
	[SerializeField]
	private Text		m_text;

	private enum STATUS
	{
		STATUS_FIRST,
		STATUS_DETAIL,
		STATUS_ANIM_START,
		STATUS_ANIM,
		STATUS_BLUE
	}
	private STATUS m_status;

	private ItemObject m_delObj;

	public bool IsBlue() {
		return m_status == STATUS.STATUS_BLUE;
	}


	/////////////////////////////////////
	// 初期化
	/////////////////////////////////////
	private void Start()
	{
		base.Start();
		m_text.text = GlobalData.GetStringData("ST_QUIZ001");
	}

	/////////////////////////////////////
	// クリックされた
	/////////////////////////////////////
	override public void OnClick() {
		PlayClickSe();
		StartDetailWindow();
	}

	/// <summary>
	/// Any state other than STATUS_FIRST ignores every item, so the sequence runs once; a Binn that
	/// is not yet blue is also ignored.
	/// </summary>
	override protected bool _ItemClick( Vector2 pos, ItemObject obj, bool detail ) {

		// 通常中、詳細中クリックしたものがボタンでなければ無視
		if ( m_status != STATUS.STATUS_FIRST ) {
			return false;
		}
		if ( obj is Q002_Binn ) {
			Q002_Binn binn = obj as Q002_Binn;
			if( binn.IsBlue() == false ) {
				return false;
			}
			if( detail == false ) {
				// 詳細を開いていないときは開く
				StartDetailWindow();
				m_status = STATUS.STATUS_DETAIL;
			} else {
				m_status = STATUS.STATUS_ANIM_START;
			}
			m_delObj = obj;
			ChangeDetailWindowNG( true );
		}
		return false;
	}

	/////////////////////////////////////
	// 更新
	/////////////////////////////////////
	void Update () {
		switch( m_status ) {

		case STATUS.STATUS_DETAIL:
			// シーンが終了アニメでなくなった
			if( IsDetailWindow() ) {
				m_status = STATUS.STATUS_ANIM_START;
			}
			break;

		case STATUS.STATUS_ANIM_START:
			PlaySe( m_se );
			m_detailImage.GetComponent<Animator>().SetTrigger("First");
			m_status = STATUS.STATUS_ANIM;
			break;

		case STATUS.STATUS_ANIM:
			{
				AnimatorStateInfo info = m_detailImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				// Finishes once the detail animation has played through, then drops the Binn from
				// the list and clears the window's NG state.
				if( 1.0f <= info.normalizedTime ) {
					// アイテムを初めにクリックしたものから削除
					m_scene.UnsetItemList( m_delObj );
					m_delObj = null;
					ChangeDetailWindowNG( false );
					m_status = STATUS.STATUS_BLUE;
				}
				break;
			}
		}
	}
}
