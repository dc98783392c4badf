/*
 * Drives a two-sided item: once picked up and shown in the detail window, the detail button flips
 * it from front to back, and using Q005_Noko on the back plays an animation with a sound. Update
 * waits for that animation to finish, marks the item stopped for IsStop, and removes Q005_Noko
 * from the item list once Q005_Bou1 also reports stopped. Closing the window while the back is
 * shown flips it to the front again. Quiz005 reads IsStop to choose a help entry.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Q005_Bou2 : ItemObject
{
	private enum STATUS
	{
		STATUS_FIRST,

		STATUS_URA,

		STATUS_ANIMS,
		STATUS_ANIM,

		STATUS_ANIM_END,
	}

	[SerializeField]
	private AudioClip	m_se;

	private STATUS		m_status;

	public bool IsStop()
	{
		return(m_status == STATUS.STATUS_ANIM_END);
	}

	public override void OnClick()
	{
		PlayClickSe();

		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}

	protected override bool _ItemClick(Vector2 pos, ItemObject obj, bool detail)
	{	
		if(!detail || m_status != STATUS.STATUS_URA){
			return(false);
		}

		if(obj is Q005_Noko){
			PlaySe(m_se);
			m_detailImage.GetComponent<Animator>().SetTrigger("Noko");
			ChangeDetailWindowNG(true);
			m_status = STATUS.STATUS_ANIMS;
		}

		return(false);
	}

	public override void UnsetDetailWindow()
	{
		if(m_status == STATUS.STATUS_URA){
			m_detailImage.GetComponent<Animator>().SetTrigger("Omote");
			m_status = STATUS.STATUS_FIRST;
		}

		base.UnsetDetailWindow();
	}

	public void DetailButtonClick()
	{
		if(m_status != STATUS.STATUS_FIRST){
			return;
		}

		PlayClickSe();

		m_detailImage.GetComponent<Animator>().SetTrigger("Ura");
		m_status = STATUS.STATUS_URA;
	}

	private void Update()
	{
		switch(m_status){
		// STATUS_ANIMS lasts one frame so the Animator applies the Noko trigger before
		// normalizedTime is read in STATUS_ANIM.
		case STATUS.STATUS_ANIMS:
			m_status = STATUS.STATUS_ANIM;
			break;
		case STATUS.STATUS_ANIM:
			AnimatorStateInfo info = m_detailImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if(1.0f <= info.normalizedTime){
				ChangeDetailWindowNG(false);
				m_status = STATUS.STATUS_ANIM_END;

				Q005_Bou1 bou = this.GetItemClass<Q005_Bou1>();
				if(bou.IsStop()){
					m_scene.UnsetItemList(this.GetItemClass<Q005_Noko>());
				}
			}
			break;
		}
	}
}
