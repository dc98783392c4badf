/*
 * Handles drops on a sheet through a status enum and applies each stored drop in Update, in the
 * same way as Q003_Clock. A Q003_Jougi or Q003_Sannkaku drop starts a line, Q003_Pen draws it, and
 * Q003_Eraser resets to STATUS_FIRST. Only a line started by Sannkaku can then take Q003_Hasami.
 * When that animation ends, the four tools leave the item list and the sheet enters it in
 * STATUS_SANKAKU, where each further Q003_Sannkaku drop calls StartAdd.
 */
using UnityEngine;
public class Q003_Paper : ItemObject {
	private enum STATUS {
		STATUS_FIRST,
		STATUS_JOUGI,
		STATUS_TYOKUSEN,
		STATUS_SANKAKU_JOUGI,
		STATUS_SANKAKU_SEN,
		STATUS_SANKAKU_HASAMI,
		STATUS_SANKAKU,
	};
	[SerializeField]
	private AudioClip[] m_se;
	private STATUS m_status;
	private ItemObject m_itemClickObject;
	private bool m_detailOpen;
	public bool CheckSankaku() {
		return (m_status == STATUS.STATUS_SANKAKU);
	}

	public override void OnClick() {
		PlayClickSe();
		StartDetailWindow();
	}
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		m_itemClickObject = obj;
		if(!detail) {
			StartDetailWindow();
			m_detailOpen = true;
		}
		return false;
	}


	/// <summary>
	/// Closing the window before the pen is used undoes the first placement.
	/// </summary>
	public override void UnsetDetailWindow() {
		if(m_status == STATUS.STATUS_JOUGI || m_status == STATUS.STATUS_SANKAKU_JOUGI ) {
			m_detailImage.GetComponent<Animator>().SetTrigger("Eraser");
			m_status = STATUS.STATUS_FIRST;
		}
		base.UnsetDetailWindow();
	}
	private void Update () {

		if(m_itemClickObject != null) {
			if(m_detailOpen) {
				if(!IsDetailWindow()) {
					return;
				}else{
					m_detailOpen = false;
				}
			}

			switch(m_status){
			case STATUS.STATUS_FIRST:
				if(m_itemClickObject is Q003_Jougi){
					m_detailImage.GetComponent<Animator>().SetTrigger("Jougi");
					m_status = STATUS.STATUS_JOUGI;
				}
				if(m_itemClickObject is Q003_Sannkaku){
					m_detailImage.GetComponent<Animator>().SetTrigger("SankakuJougi");
					m_status = STATUS.STATUS_SANKAKU_JOUGI;
				}
				break;
			case STATUS.STATUS_JOUGI:
			case STATUS.STATUS_SANKAKU_JOUGI:
				if(m_itemClickObject is Q003_Pen){
					// m_se needs at least two clips: index 0 is used here and index 1 for the
					// Hasami drop.
					PlaySe(m_se[0]);
					m_detailImage.GetComponent<Animator>().SetTrigger("Write");
					if(m_status == STATUS.STATUS_JOUGI) {
						m_status = STATUS.STATUS_TYOKUSEN;
					} else {
						m_status = STATUS.STATUS_SANKAKU_SEN;
					}
				}
				break;
			case STATUS.STATUS_TYOKUSEN:
			case STATUS.STATUS_SANKAKU_SEN:
				if(m_itemClickObject is Q003_Eraser){
					m_detailImage.GetComponent<Animator>().SetTrigger("Eraser");
					m_status = STATUS.STATUS_FIRST;
				}
				// An Eraser drop has already reset the status above, so only a Hasami drop still
				// in STATUS_SANKAKU_SEN gets through.
				if(m_status == STATUS.STATUS_SANKAKU_SEN) {
					if(m_itemClickObject is Q003_Hasami){
						PlaySe(m_se[1]);
						m_detailImage.GetComponent<Animator>().SetTrigger("Hasami");
						m_status = STATUS.STATUS_SANKAKU_HASAMI;
						ChangeDetailWindowNG(true);
					}
				}
				break;
			case STATUS.STATUS_SANKAKU:
				if(m_itemClickObject is Q003_Sannkaku){
					((Q003_Sannkaku)m_itemClickObject).StartAdd(this);
				}
				break;
			}
			m_itemClickObject = null;
		}
		switch(m_status){
		case STATUS.STATUS_SANKAKU_HASAMI:
			AnimatorStateInfo state = m_detailImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			// Once the cut animation ends, the main image is hidden and StartItemList puts the
			// sheet into the list.
			if(1 <= state.normalizedTime) {
				m_scene.UnsetItemList(GetItemClass<Q003_Jougi>());
				        m_scene.UnsetItemList(GetItemClass<Q003_Hasami>());
				        m_scene.UnsetItemList(GetItemClass<Q003_Pen>());
				        m_scene.UnsetItemList(GetItemClass<Q003_Eraser>());
						ChangeDetailWindowNG(false);
						m_status = STATUS.STATUS_SANKAKU;

				m_mainImage.SetActive(false);
				StartItemList();
			}
			break;
		}
		
	}
}
