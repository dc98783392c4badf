/*
 * Shows a detail window whose buttons take out a Q003_Pen or a Q003_Hasami. Each button hides that
 * item's image in the detail view, adds the item to the scene's item list and opens the item's own
 * detail window.
 */
using UnityEngine;

public class Q003_Cup : ItemObject {
	[SerializeField]
	private GameObject m_penDetailImage;
	[SerializeField]
	private GameObject m_hasamiDetailImage;
	[SerializeField]
	private GameObject m_mannennDetailImage;

	public void OnPenClick() {
		PlayClickSe();
		m_penDetailImage.SetActive(false);
		var pen = GetItemClass<Q003_Pen>();
		m_scene.SetItemList(pen);
		m_scene.StartDetailWindow(pen);
	}
	public void OnHasamiClick() {
		PlayClickSe();
		m_hasamiDetailImage.SetActive(false);
		var hasami = GetItemClass<Q003_Hasami>();
		m_scene.SetItemList(hasami);
		m_scene.StartDetailWindow(hasami);
	}
	public void OnMannennClick() {
	}

	public override void OnClick() {
		PlayClickSe();
		StartDetailWindow();
	}
	private void Update () {
	}
}
