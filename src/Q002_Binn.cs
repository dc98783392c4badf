/*
 * Binn item of the second puzzle, with two separate paths. A pull on Q002_Himo calls FallStart,
 * which lands it if Q002_Makura reports IsPut and breaks it otherwise. Using a Q002_Ishi on it
 * runs a per-frame state machine. If that Ishi reports IsBreak, the Ishi leaves the item list and
 * the Binn ends in STATUS_BLUE, read by Q002_Map. Otherwise the break sound and the shared fail
 * animation play.
 */
using UnityEngine; 

public class Q002_Binn : ItemObject
{
	/// <summary>
	/// Three clips are indexed: 0 after landing on the Makura, 1 for breaks and failures, 2 for the
	/// successful Ishi sequence.
	/// </summary>
	[SerializeField]
	private AudioClip[]	m_se;

	private enum STATUS
	{
		STATUS_FIRST,
		STATUS_DETAIL,
		STATUS_ANIM_START,
		STATUS_ANIM,
		STATUS_BLUE,
		STATUS_FAIL,
	}
	private STATUS m_status;
	private Q002_Ishi m_delObj;

	/// <summary>
	/// Fall counters: 1 means just triggered, 2 means waiting for the animation to finish, 3 means
	/// done.
	/// </summary>
	private int m_delete;
	private int m_onMakura;

	public bool IsBlue() {
		return m_status == STATUS.STATUS_BLUE;
	}
	/// <summary>
	/// Set by FallStart onto the Makura and reset by OnClick; Q002_Ishi and Q002_Makura read it.
	/// </summary>
	public bool IsOnMakura() {
		return m_onMakura > 0;
	}

	/////////////////////////////////////
	// クリックされた
	/////////////////////////////////////
	override public void OnClick() {
		PlayClickSe();
		m_onMakura = 0;
		m_mainImage.SetActive( false );
		StartItemList();
		StartDetailWindow();
	}

	override protected bool _ItemClick( Vector2 pos, ItemObject obj, bool detail ) {

		// 通常中、詳細中クリックしたものがボタンでなければ無視
		if ( m_status != STATUS.STATUS_FIRST && !detail ) {
			return false;
		}
		// 下に落とす物(Ishi)にItemがクリックされた
		if( obj is Q002_Ishi ) {
			if( detail == false ) {
				// 詳細を開いていないときは開く
				StartDetailWindow();
				m_status = STATUS.STATUS_DETAIL;
			} else {
				m_status = STATUS.STATUS_ANIM_START;
			}
			m_delObj = obj as Q002_Ishi;
			ChangeDetailWindowNG( true );
		}
		return false;
	}

	/////////////////////////////////////
	// 落下開始
	/////////////////////////////////////
	public void FallStart() {
		Q002_Makura makura = GetItemClass<Q002_Makura>();

		if( makura.IsPut() == true ) {
			m_onMakura = 1;
			m_mainImage.GetComponent<Animator>().SetTrigger("Start");
		} else {
			m_delete = 1;
			m_mainImage.GetComponent<Animator>().SetTrigger("Break");
		}
	}
	public void FailBreak() {
		PlaySe( m_se[1] );
		m_mainImage.GetComponent<Animator>().SetTrigger("Break");
	}
			
	/////////////////////////////////////
	// 更新
	/////////////////////////////////////
	void Update () {
		// 落下の削除チェック
		switch( m_status ) {
		case STATUS.STATUS_FIRST:
			// The first frame after a trigger only advances the counter, so the step-2 check reads
			// the state the trigger moved to.
			if( m_delete == 1) {
				m_delete++;
			} else if( m_delete == 2 ) {
				AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if( 1.0f <= info.normalizedTime ) {

					PlaySe( m_se[1] );
					StartFailAnim();
					m_delete++;
				}
			}

			// 枕に落ちてチェック
			if( m_onMakura == 1) {
				m_onMakura++;
			} else if( m_onMakura == 2 ) {
				AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if( 1.0f <= info.normalizedTime ) {
					PlaySe( m_se[0] );
					m_onMakura++;
				}
			}
			break;
		case STATUS.STATUS_DETAIL:
			// シーンが終了アニメでなくなった
			if( IsDetailWindow() ) {
				m_status = STATUS.STATUS_ANIM_START;
			}
			break;

		case STATUS.STATUS_ANIM_START:
			// The Ishi's IsBreak picks the animation here and the outcome in STATUS_ANIM.
			if( m_delObj.IsBreak() == true ) {
				PlaySe( m_se[2] );
				m_detailImage.GetComponent<Animator>().SetTrigger("First");
			} else {
				m_detailImage.GetComponent<Animator>().SetTrigger("Break");
			}
			m_status = STATUS.STATUS_ANIM;
			break;

		case STATUS.STATUS_ANIM:
			{
				AnimatorStateInfo info = m_detailImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if( 1.0f <= info.normalizedTime ) {
					if( m_delObj.IsBreak() == true ) {
						// アイテムを初めにクリックしたものから削除
						m_scene.UnsetItemList( m_delObj );
						m_delObj = null;
						// リストに入れる
						m_listImage.GetComponent<Animator>().SetTrigger("First");
						ChangeDetailWindowNG( false );

						m_status = STATUS.STATUS_BLUE;
					} else {
						PlaySe( m_se[1] );
						StartFailAnim();
						m_status = STATUS.STATUS_FAIL;
					}
				}
			}
			break;
		}
	}
}
