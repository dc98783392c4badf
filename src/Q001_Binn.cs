/*
 * Item that the player picks up into the item list and that reacts when a Q001_Ishi is used on it.
 * _ItemClick records the Ishi, opens the detail window if needed and starts a state machine that
 * Update steps once per frame. The machine waits for the window, plays the sound and animation,
 * then removes the Ishi from the list and ends in STATUS_RED, which Q001_Map checks through IsRed.
 */
using UnityEngine; 

public class Q001_Binn : ItemObject
{
	[SerializeField]
	private AudioClip	m_se;

	private enum STATUS
	{
		STATUS_FIRST,
		STATUS_DETAIL,
		STATUS_ANIM_START,
		STATUS_ANIM,
		STATUS_RED
	}
	private STATUS m_status;

	private ItemObject m_delObj;

	public bool IsRed() {
		return m_status == STATUS.STATUS_RED;
	}

	/////////////////////////////////////
	// 初期化
	/////////////////////////////////////
	private void Start()
	{
		base.Start();
	}

	/////////////////////////////////////
	// クリックされた
	/////////////////////////////////////
	override public void OnClick() {
		PlayClickSe();
		m_mainImage.SetActive( false );
		StartItemList();
		StartDetailWindow();
	}

	/// <summary>
	/// Returns false in every case. After the first use, items are ignored unless the detail window
	/// is open.
	/// </summary>
	override protected bool _ItemClick( Vector2 pos, ItemObject obj, bool detail ) {
		if ( m_status != STATUS.STATUS_FIRST && !detail ) {
			return false;
		}
		// 下に落とす物(Ishi)にItemがクリックされた
		if( obj is Q001_Ishi ) {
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
			// シーンが終了アニメ出なくなった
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
				// normalizedTime reaches 1.0 once the current state has played through.
				if( 1.0f <= info.normalizedTime ) {
					// アイテムを初めにクリックしたものから削除
					m_scene.UnsetItemList( m_delObj );
					m_delObj = null;
					// リストに入れる
					m_listImage.GetComponent<Animator>().SetTrigger("First");
					ChangeDetailWindowNG( false );

					m_status = STATUS.STATUS_RED;
				}
				break;
			}
		}
	}
}
