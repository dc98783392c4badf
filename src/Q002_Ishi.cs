/*
 * Ishi item of the second puzzle. FallStart, called on the second cord pull, either lands it on
 * the Makura or breaks it, switching all three of its images to the broken animation. Update then
 * waits for the fall animation. Landing while the Binn already rests on the Makura breaks the Binn
 * and fails; otherwise a sound plays. Q002_Binn reads IsBreak.
 */
using UnityEngine; 
using UnityEngine.EventSystems;

public class Q002_Ishi : ItemObject
{
	[SerializeField]
	private AudioClip[]	m_se;

	/// <summary>
	/// 1 means just triggered, 2 means waiting, 3 means done; any non-zero value counts as broken.
	/// </summary>
	private int m_break;
	private bool m_onMakura;

	/// <summary>
	/// 1 means just triggered and 2 means waiting for the landing animation; it returns to 0 once
	/// handled.
	/// </summary>
	private int m_failCheck;

	public bool IsOnMakura() {
		return m_onMakura;
	}
	public bool IsBreak() {
		return m_break > 0;
	}

	/////////////////////////////////////
	// クリックされた
	/////////////////////////////////////
	override public void OnClick() {
		PlayClickSe();
		m_onMakura = false;
		m_mainImage.SetActive( false );
		StartItemList();
		StartDetailWindow();
	}

	/////////////////////////////////////
	// 落下開始
	/////////////////////////////////////
	public void FallStart() {
		Q002_Makura makura = GetItemClass<Q002_Makura>();

		if( makura.IsPut() == true ) {
			m_onMakura = true;
			m_failCheck = 1;
			m_mainImage.GetComponent<Animator>().SetTrigger("Start");
		} else {
			m_break = 1;
			m_mainImage.GetComponent<Animator>().SetTrigger("Break");
			m_detailImage.GetComponent<Animator>().SetTrigger("Break");
			m_listImage.GetComponent<Animator>().SetTrigger("Break");
		}
	}
			
	/////////////////////////////////////
	// 更新
	/////////////////////////////////////
	void Update () {

		// 枕と違う判定
		if( m_failCheck == 1) {
			m_failCheck++;
		} else if( m_failCheck == 2 ) {
			AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if( 1.0f <= info.normalizedTime ) {
				Q002_Binn binn = GetItemClass<Q002_Binn>();
				// Both items on the Makura is a failure, so the Binn plays its break and the
				// shared fail animation starts.
				if( binn.IsOnMakura() == true ) {
					binn.FailBreak();
					StartFailAnim();
				} else {
					PlaySe( m_se[1] );
				}
				m_failCheck = 0;

			}
		}

		// 落下の削除チェック
		if( m_break == 1) {
			m_break++;
		} else if( m_break == 2 ) {
			AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if( 1.0f <= info.normalizedTime ) {
				PlaySe( m_se[0] );

				m_break++;
			}
		}
	}
}
