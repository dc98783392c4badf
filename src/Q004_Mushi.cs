/*
 * Stays hidden until DrawStart shows it; after that, a Q004_Glass drop outside the detail view
 * opens its detail window.
 */
using UnityEngine;

public class Q004_Mushi : ItemObject {
	private void Start() {
		base.Start();
		m_mainImage.SetActive(false);
	}
	protected override bool _ItemClick(Vector2 pos,ItemObject obj,bool detail){
		if(detail || !m_mainImage.activeSelf){
			return false;
		}

		if(obj is Q004_Glass){
			PlayClickSe();
			StartDetailWindow();
		}
		return false;
	}

	public void DrawStart(){
		m_mainImage.SetActive(true);
	}
}
