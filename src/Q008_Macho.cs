/*
 * Runs a multi-step scene when a food-holding Q008_Sara is used on it outside the detail view, but
 * only after Q008_Jarashi was taken. Update steps through a one-frame wait, the first animation, a
 * black-out, a Next trigger with a sound, a wait for sounds to stop, a fade-in and the second
 * animation. It ends in FOOD, which erases the dish through Q008_Sara.StartErase. The detail
 * window stays blocked until the end, and IsFood reports completion to Quiz008.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q008_Macho : ItemObject
{
	private enum STATUS
	{
		STATUS_FIRST,

		STATUS_ANIM1S,
		STATUS_ANIM1,
		STATUS_BO,
		STATUS_SE,
		STATUS_BI,
		STATUS_ANIM2,
		STATUS_FOOD,
	}

	[SerializeField]
	private AudioClip	m_se;

	private STATUS		m_status;

	public bool IsFood()
	{
		return(m_status == STATUS.STATUS_FOOD);
	}

	protected override bool _ItemClick(Vector2 pos, ItemObject obj, bool detail)
	{
		if(detail || m_status != STATUS.STATUS_FIRST){
			return(false);
		}

		if(obj is Q008_Sara && ((Q008_Sara)obj).IsFood()){
			if(!this.GetItemClass<Q008_Jarashi>().IsGet()){
				return(false);
			}
			PlayClickSe();
			m_mainImage.GetComponent<Animator>().SetTrigger("Start");
			m_status = STATUS.STATUS_ANIM1S;

			ChangeDetailWindowNG(true);
		}

		return(false);
	}

	void Update()
	{
		switch(m_status){
		// ANIM1S spends one frame so the Start trigger takes effect before normalizedTime is
		// checked.
		case STATUS.STATUS_ANIM1S:
			m_status = STATUS.STATUS_ANIM1;
			break;
		case STATUS.STATUS_ANIM1:
		case STATUS.STATUS_ANIM2:
			AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if(1.0f <= info.normalizedTime){
				if(m_status == STATUS.STATUS_ANIM1){
					m_status = STATUS.STATUS_BO;

					m_scene.StartBlackOut(0.5f);
				}
				else{
					ChangeDetailWindowNG(false);
					m_status = STATUS.STATUS_FOOD;

					this.GetItemClass<Q008_Sara>().StartErase();
				}
			}
			break;
		case STATUS.STATUS_BO:
			if(m_scene.IsBWOIEnd()){
				m_mainImage.GetComponent<Animator>().SetTrigger("Next");
				m_status = STATUS.STATUS_SE;
				PlaySe(m_se);
			}
			break;
		case STATUS.STATUS_SE:
			if(!m_scene.IsAllSePlay()){
				m_scene.StartBWIn(0.5f);
				m_status = STATUS.STATUS_BI;
			}
			break;
		case STATUS.STATUS_BI:
			if(m_scene.IsBWOIEnd()){
				m_status = STATUS.STATUS_ANIM2;
				m_mainImage.GetComponent<Animator>().SetTrigger("Next");
			}
			break;
		}
	}
}
