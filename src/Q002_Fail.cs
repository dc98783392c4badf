/*
 * Plays a one-shot failure animation requested by Q002_Door or Q002_Himo, then a sound and the
 * shared fail animation, and stays in STATUS_ANIM_END afterwards.
 */
using UnityEngine; 
using UnityEngine.EventSystems;

public class Q002_Fail : ItemObject
{
	[SerializeField]
	private AudioClip			m_se;

	private enum STATUS
	{
		STATUS_FIRST,
		STATUS_ANIMS,
		STATUS_ANIM,
		STATUS_ANIM_END,
	}
	private STATUS m_status;

	public void AnimStart() {
		m_status = STATUS.STATUS_ANIMS;
		m_mainImage.GetComponent<Animator>().SetTrigger("Start");
	}

	void Update () {
		// STATUS_ANIMS waits one frame so the finish check reads the state the Start trigger
		// entered.
		if( m_status == STATUS.STATUS_ANIMS ) {
			m_status = STATUS.STATUS_ANIM;
		} else if( m_status == STATUS.STATUS_ANIM ) {
			AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if( 1.0f <= info.normalizedTime ) {
				PlaySe( m_se );
				StartFailAnim();
				m_status = STATUS.STATUS_ANIM_END;
			}
		}
	}
}
