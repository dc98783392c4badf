/*
 * Accepts two drops outside the detail view. A stopped Q005_Bou1 moves it to STATUS_SET. A
 * Q005_Bou2 then leads to success if it is stopped, or plays Fail and stays in STATUS_SET. Each
 * accepted piece leaves the item list.
 */
using UnityEngine;

public class Q005_Ana : ItemObject {
	private enum STATUS {
		STATUS_FIRST,
		STATUS_SET,
		STATUS_SUCCESS,
	}
	private STATUS m_status;
	public bool IsSuccess() { return (m_status == STATUS.STATUS_SUCCESS); }
	public bool IsSet() { return (m_status == STATUS.STATUS_SET); }
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		if(detail)
			return false;

		if(m_status == STATUS.STATUS_FIRST && obj is Q005_Bou1 && ((Q005_Bou1)obj).IsStop()) {
			PlayClickSe();
			m_status = STATUS.STATUS_SET;
			m_mainImage.GetComponent<Animator>().SetTrigger("Set");
			m_scene.UnsetItemList(obj);
		}
		// A Bou1 drop handled just above cannot match here, so one drop advances at most one step.
		if(m_status == STATUS.STATUS_SET && obj is Q005_Bou2) {
			if(((Q005_Bou2)obj).IsStop()) {
				m_status = STATUS.STATUS_SUCCESS;
				PlayClickSe();
				m_mainImage.GetComponent<Animator>().SetTrigger("Stop");
				m_scene.UnsetItemList(obj);
			} else {
				m_mainImage.GetComponent<Animator>().SetTrigger("Fail");
			}
		}

		return false;
	}
}
