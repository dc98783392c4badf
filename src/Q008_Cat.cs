/*
 * Reacts to items used on it outside the detail view while idle. A Q008_Sara holding food plays
 * the fail animation and returns to idle. Q008_Jarashi plays the success animation and ends in
 * ANIM_END, which IsSuccess reports and which removes Q008_Jarashi from the list. The detail
 * window is blocked while either animation runs. Q008_CatAnimEvent calls OnCatAnimEvent from the
 * animation to set the Loop trigger.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Q008_Cat : ItemObject
{
	private enum STATUS
	{
		STATUS_FIRST,
		STATUS_FAIL_ANIM,
		STATUS_SUCCESS_ANIM,
		STATUS_ANIM_END,
	}

	[SerializeField]
	private AudioClip[]		m_se;
	[SerializeField]
	private Text		m_text;

	private STATUS		m_status;
	private bool		m_animWait;

	void Start()
	{
		base.Start();

		m_text.text = GlobalData.GetStringData("ST_QUIZ005");
	}

	public override void OnClick()
	{
		PlayClickSe();

		StartDetailWindow();
	}

	public bool IsSuccess()
	{
		return(m_status == STATUS.STATUS_ANIM_END);
	}

	protected override bool _ItemClick(Vector2 pos, ItemObject obj, bool detail)
	{
		if(detail || m_status != STATUS.STATUS_FIRST){
			return(false);
		}

		if(obj is Q008_Sara && ((Q008_Sara)obj).IsFood()){
			m_animWait = true;
			PlaySe(m_se[0]);
			m_mainImage.GetComponent<Animator>().SetTrigger("Fail");
			m_status = STATUS.STATUS_FAIL_ANIM;

			ChangeDetailWindowNG(true);
		}
		if(obj is Q008_Jarashi){
			m_animWait = true;
			PlaySe(m_se[1]);
			m_mainImage.GetComponent<Animator>().SetTrigger("Success");
			m_status = STATUS.STATUS_SUCCESS_ANIM;

			ChangeDetailWindowNG(true);
		}

		return(false);
	}

	void Update()
	{
		switch(m_status){
		case STATUS.STATUS_FAIL_ANIM:
		case STATUS.STATUS_SUCCESS_ANIM:
			// m_animWait skips one frame so the new trigger is applied before normalizedTime is read.
			if(m_animWait){
				m_animWait = false;
			}
			else{
				AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				// A normalizedTime of 1 or more means the current state has played through at
				// least once.
				if(1.0f <= info.normalizedTime){
					ChangeDetailWindowNG(false);

					if(m_status == STATUS.STATUS_FAIL_ANIM){
						m_status = STATUS.STATUS_FIRST;
					}
					else{
						m_status = STATUS.STATUS_ANIM_END;

						m_scene.UnsetItemList(this.GetItemClass<Q008_Jarashi>());
					}
				}
			}
			break;
		}
	}

	public void OnCatAnimEvent()
	{
		m_mainImage.GetComponent<Animator>().SetTrigger("Loop");
	}
}
