/*
 * Tracks a sequence of item drops on a detail view through a status enum. _ItemClick only stores
 * the dropped item, opening the detail window first when needed. Update then applies the item
 * according to the current status, so each effect happens on a later frame. The path runs from
 * STATUS_FIRST through the Up button, a Q003_Mannenn drop and its animation, the needle button, a
 * finished Q003_Sannkaku and finally a finished Q003_AC, ending in STATUS_SANKAKU2.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Q003_Clock : ItemObject {
	private enum STATUS {
		STATUS_FIRST,
		STATUS_UP,
		STATUS_ANIM,
		STATUS_ANIM_END,
		STATUS_MARU,
		STATUS_SANKAKU,
		STATUS_SANKAKU_EFFECT,
		STATUS_SANKAKU2,
	}
	[SerializeField]
	private AudioClip m_se;
	public Text m_text;
	private STATUS m_status;
	private ItemObject m_itemClickObject;
	private bool m_detailOpen;
	public bool IsTri2() {
		return (m_status == STATUS.STATUS_SANKAKU2);
	}

	/// <summary>
	/// True for every status declared before STATUS_MARU, so it depends on the enum's order.
	/// </summary>
	public bool IsNeedle() {
		return (m_status < STATUS.STATUS_MARU);
	}
	private void Start() {
		base.Start();
		m_text.text = GlobalData.GetStringData("ST_QUIZ007");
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
	/// Closing the window from STATUS_UP plays Down and returns to STATUS_FIRST; every later status
	/// is kept.
	/// </summary>
	public override void UnsetDetailWindow() {
		if(m_status == STATUS.STATUS_UP) {
			m_detailImage.GetComponent<Animator>().SetTrigger("Down");
			m_status = STATUS.STATUS_FIRST;
		}
		base.UnsetDetailWindow();
	}

	public void DetailButtonClick() {
		if(m_status == STATUS.STATUS_FIRST) {
			PlayClickSe();
			m_detailImage.GetComponent<Animator>().SetTrigger("Up");
			m_status = STATUS.STATUS_UP;
		}
	}

	public void DetailNeedleClick() {
		if(m_status == STATUS.STATUS_ANIM_END) {
			PlayClickSe();
			var needle = GetItemClass<Q003_Needle>();
			m_scene.SetItemList(needle);
			m_scene.StartDetailWindow(needle);
			m_detailImage.GetComponent<Animator>().SetTrigger("Needle");
			m_mainImage.GetComponent<Animator>().SetTrigger("Next");
			m_status = STATUS.STATUS_MARU;
		}
	}
	private void Update () {
		if(m_itemClickObject != null) {
			// When the drop opened the detail window, the item waits until IsDetailWindow reports
			// the window open.
			if(m_detailOpen) {
				if(!IsDetailWindow()) {
					return;
				}else{
					m_detailOpen = false;
				}
			}

			switch(m_status){
			case STATUS.STATUS_UP:
				if(m_itemClickObject is Q003_Mannenn){
					m_detailImage.GetComponent<Animator>().SetTrigger("Mannenn");
					m_status = STATUS.STATUS_ANIM;
					ChangeDetailWindowNG(true);
				}
				// Returns without clearing the stored item or running the animation check, so the
				// item is cleared on a later frame once the status has left STATUS_UP.
				return;
			case STATUS.STATUS_MARU:
				if(m_itemClickObject is Q003_Sannkaku){
					if(((Q003_Sannkaku)m_itemClickObject).IsTri()) {
						m_detailImage.GetComponent<Animator>().SetTrigger("Tri1");
						m_status = STATUS.STATUS_SANKAKU;
						m_scene.UnsetItemList(m_itemClickObject);
					}
				}
				break;
			case STATUS.STATUS_SANKAKU:
				if(m_itemClickObject is Q003_AC){
					if(((Q003_AC)m_itemClickObject).IsTri()){
						PlaySe(m_se);
						m_detailImage.GetComponent<Animator>().SetTrigger("Tri2");
						m_detailImage.GetComponent<Animator>().SetTrigger("LoopStart");
						m_scene.UnsetItemList(m_itemClickObject);
						m_status = STATUS.STATUS_SANKAKU2;
					}
				}
				break;
			}
			m_itemClickObject = null;
		}
		switch(m_status){
		case STATUS.STATUS_ANIM:
			AnimatorStateInfo state = m_detailImage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			// Once the Mannenn animation has played through, Q003_Mannenn leaves the item list and
			// DetailNeedleClick becomes usable.
			if(1 <= state.normalizedTime) {
				m_scene.UnsetItemList(GetItemClass<Q003_Mannenn>());
				ChangeDetailWindowNG(false);
				m_status = STATUS.STATUS_ANIM_END;
			}
			break;
		}
		
	}
}
