/*
 * Runs a flash sequence when Q006_Camera is used on this object outside the detail view. The
 * sequence whites out, takes success from Q006_Batu, removes the camera item from the list, opens
 * the detail window and fades back in. On success this item is added to the list; on failure, once
 * the detail window closes, a start animation plays and then the fail animation. Each step is one
 * STATUS, advanced by polling in Update.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q006_Obake : ItemObject
{
	private enum STATUS
	{
		STATUS_FIRST,
		STATUS_FLUSH_OUT,
		STATUS_FLUSH_WAIT,
		STATUS_FLUSH_IN,
		STATUS_FAIL,
		STATUS_FAIL_ANIM,
		STATUS_END,
	}

	[SerializeField]
	private AudioClip[]	m_se;

	private STATUS		m_status;
	private bool		m_success;

	public bool IsSuccess()
	{
		return(m_success);
	}

	protected override bool _ItemClick(Vector2 pos, ItemObject obj, bool detail)
	{
		if(m_status != STATUS.STATUS_FIRST || detail){
			return(false);
		}

		if(obj is Q006_Camera){
			PlaySe(m_se[0]);
			m_status = STATUS.STATUS_FLUSH_OUT;

			m_scene.StartWhiteOut(0.1f);
		}

		return(false);
	}

	private void Update()
	{
		switch(m_status){
		case STATUS.STATUS_FLUSH_OUT:
			if(m_scene.CheckBWOIEnd()){
				Q006_Batu batu = this.GetItemClass<Q006_Batu>();
				// Success is fixed at the moment of the flash, so moving Q006_Batu afterwards does
				// not change it.
				m_success = batu.IsSuccess();

				if(m_success){
					m_detailImage.GetComponent<Animator>().SetTrigger("Success");
				}
				else{
					m_mainImage.GetComponent<Animator>().SetTrigger("Fail");
				}

				m_scene.UnsetItemList(this.GetItemClass<Q006_Camera>());

				StartDetailWindow();

				m_status = STATUS.STATUS_FLUSH_WAIT;
			}
			break;
		case STATUS.STATUS_FLUSH_WAIT:
			if(IsDetailWindow()){
				m_scene.StartBWIn(0.1f);
				m_status = STATUS.STATUS_FLUSH_IN;
			}
			break;
		case STATUS.STATUS_FLUSH_IN:
			if(m_scene.CheckBWOIEnd()){
				if(m_success){
					StartItemList();

					m_status = STATUS.STATUS_END;
				}
				else{
					m_status = STATUS.STATUS_FAIL;
				}
			}
			break;
		case STATUS.STATUS_FAIL:
			if(!IsDetailWindowOpen()){
				PlaySe(m_se[1]);
				m_mainImage.GetComponent<Animator>().SetTrigger("Start");

				m_status = STATUS.STATUS_FAIL_ANIM;
			}
			break;
		case STATUS.STATUS_FAIL_ANIM:
			AnimatorStateInfo info = m_mainImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if(1.0f <= info.normalizedTime){
				StartFailAnim();
				m_status = STATUS.STATUS_END;
			}
			break;
		}
	}
}
