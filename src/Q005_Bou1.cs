/*
 * In the detail view, one Q005_Noko drop plays a sound and the Noko animation with
 * ChangeDetailWindowNG(true) in effect. When the animation finishes, the window is released and
 * IsStop becomes true.
 */
using UnityEngine;

public class Q005_Bou1 : ItemObject {
	[SerializeField]
	private AudioClip m_se;
	private enum STATUS {
		STATUS_FIRST,
		STATUS_ANIMS,
		STATUS_ANIM,
		STATUS_ANIM_END,
	}
	private STATUS m_status;
	public bool IsStop() {
		return (m_status == STATUS.STATUS_ANIM_END);
	}
	public override void OnClick() {
		PlayClickSe();
		m_mainImage.SetActive(false);
		StartItemList();
		StartDetailWindow();
	}
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		if(!detail)
			return false;
		
		if(m_status != STATUS.STATUS_FIRST)
			return false;

		if(obj is Q005_Noko) {
			PlaySe(m_se);
			m_detailImage.GetComponent<Animator>().SetTrigger("Noko");
			ChangeDetailWindowNG(true);
			m_status = STATUS.STATUS_ANIMS;
		}

		return false;
	}
	private void Update () {
		switch(m_status) {
		case STATUS.STATUS_ANIMS:
			// One frame passes in STATUS_ANIMS before normalizedTime is read.
			m_status = STATUS.STATUS_ANIM;
			break;
		case STATUS.STATUS_ANIM:
			AnimatorStateInfo state = m_detailImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if(1 <= state.normalizedTime) {
				m_listImage.GetComponent<Animator>().SetTrigger("Noko");
				ChangeDetailWindowNG(false);
				m_status = STATUS.STATUS_ANIM_END;
				var bou = GetItemClass<Q005_Bou2>();
				// Q005_Noko leaves the item list only once both Q005_Bou1 and Q005_Bou2 report
				// IsStop.
				if(bou.IsStop()) {
					m_scene.UnsetItemList(GetItemClass<Q005_Noko>());
				}
			}
			break;
		}
	}
}
