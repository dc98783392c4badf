/*
 * Opens on a click and closes through OnCloseClick. OpenClose ignores a request for the state it
 * already has. Otherwise it plays m_se[1] to open or m_se[0] to close, flips m_open, and updates
 * the background animation, its own animator and Q010_Coffee.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q010_Refrigerator : ItemObject {
	[SerializeField] private AudioClip[] m_se;
	
	private bool m_open;
	public bool IsOpen() {
		return m_open;
	}

	public override void OnClick() {
		OpenClose(true);
	}

	public void OnCloseClick() {
		OpenClose(false);
	}

	//--------------------------------------
	private void OpenClose(bool open) {
		if(m_open == open) return;

		var trigger = "";
		if(m_open) {
			PlaySe(m_se[0]);
			trigger = "CLOSE";
		}
		else {
			PlaySe(m_se[1]);
			trigger = "OPEN";
		}
		
		m_open = !m_open;
		
		m_scene.SetBgAnim(this.GetBgNo()-1, trigger);
		m_mainImage.GetComponent<Animator>().SetTrigger(trigger);
		this.GetItemClass<Q010_Coffee>().RefrigeratorOpenClose(m_open);
	}
}
