/*
 * Dropping Q004_Glass plays a sound and the Fire animation, and StartFailAnim runs when that
 * animation finishes.
 */
using UnityEngine;

public class Q004_Fire : ItemObject {
	[SerializeField]
	private AudioClip m_se;
	private int m_start;
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		if(m_start > 0)
			return false;
		if(obj is Q004_Glass) {
			PlaySe(m_se);
			m_mainImage.GetComponent<Animator>().SetTrigger("Fire");
			m_start = 1;
			ChangeDetailWindowNG(true);
		}
		return false;
	}

	private void Update () {
		// m_start goes from 1 to 2 to skip one frame before normalizedTime is read; going back to
		// 0 lets the drop be repeated.
		if(m_start == 1) {
			m_start++;
		} else if(m_start == 2) {
			AnimatorStateInfo state = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if(1 <= state.normalizedTime) {
				StartFailAnim();
				m_start = 0;
				ChangeDetailWindowNG(false);
			}
		}
		
	}
}
