/*
 * Combines first with Q003_Paper and then with Q003_Tape. StartAdd is called from here or from
 * Q003_Paper; it opens the detail window and moves to STATUS_ADD only when the paper passes
 * CheckSankaku. A tape drop in that state reaches STATUS_TAPE and takes both tape and paper out of
 * the item list. Closing the window in STATUS_ADD undoes the add.
 */
using UnityEngine;
public class Q003_Sannkaku : ItemObject {
	private enum STATUS {
		STATUS_FIRST,
		STATUS_ADD,
		STATUS_TAPE,
	};
	private STATUS m_status;
	public bool IsTri() {
		return (m_status == STATUS.STATUS_TAPE);
	}
	public override void OnClick() {
		PlayClickSe();
		m_mainImage.SetActive(false);
		StartItemList();
		StartDetailWindow();
	}
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		if(!detail) {
			return false;
		}
		if(obj is Q003_Paper) {
			StartAdd((Q003_Paper)obj);
		}
		if(m_status == STATUS.STATUS_ADD) {
			if(obj is Q003_Tape){
				m_detailImage.GetComponent<Animator>().SetTrigger("Tape");
				m_listImage.GetComponent<Animator>().SetTrigger("Tape");
				m_status = STATUS.STATUS_TAPE;
				m_scene.UnsetItemList(GetItemClass<Q003_Tape>());
				m_scene.UnsetItemList(GetItemClass<Q003_Paper>());
			}
		}
		return false;
	}
	public void StartAdd(Q003_Paper obj) {
		StartDetailWindow();
		if(m_status == STATUS.STATUS_FIRST) {
			if(obj.CheckSankaku()) {
				m_detailImage.GetComponent<Animator>().SetTrigger("Add");
				m_status = STATUS.STATUS_ADD;
			}
		}
	}

	public override void UnsetDetailWindow() {
		if(m_status == STATUS.STATUS_ADD ) {
			m_detailImage.GetComponent<Animator>().SetTrigger("Sub");
			m_status = STATUS.STATUS_FIRST;
		}
		base.UnsetDetailWindow();
	}
	private void Update () {
	}
}
