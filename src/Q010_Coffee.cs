/*
 * An item that can be taken only while Q010_Refrigerator is open. Taking it hides its scene image,
 * adds it to the item list and opens its detail window, where OnDetailClick toggles m_switchOn.
 * Q010_Concent reads that switch when the item is dropped on it. Light and refrigerator changes
 * update its scene animation only until it is taken.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q010_Coffee : ItemObject {
	private bool m_switchOn;
	private bool m_get;

	[SerializeField] private AudioClip m_se;

	public bool IsSwitchOn() {
		return m_switchOn;
	}
	
	//--------------------------------------
	public override void OnClick() {
		var door = this.GetItemClass<Q010_Refrigerator>();
		if(door.IsOpen() == false) return;
		
		PlayClickSe();
		m_get = true;
		m_mainImage.SetActive(false);

		StartItemList();
		StartDetailWindow();
	}
	
	//--------------------------------------
	public void OnDetailClick() {
		// The trigger is chosen from the state before the toggle, so a switch that is off sends
		// ON.
		var trigger = m_switchOn ? "OFF" : "ON";
		m_switchOn = !m_switchOn;
		
		PlaySe(m_se);
		m_detailImage.GetComponent<Animator>().SetTrigger(trigger);				
	}

	//--------------------------------------
	public void OnLight(bool light) {
		if(m_get) return;

		if(light) {
			m_mainImage.GetComponent<Animator>().SetTrigger("ON");
		}
		else {
			m_mainImage.GetComponent<Animator>().SetTrigger("OFF");
		}
	}
	
	//--------------------------------------
	public void RefrigeratorOpenClose(bool open) {
		if(m_get) return;

		if(open) {
			m_mainImage.GetComponent<Animator>().SetTrigger("OPEN");
		}
		else {
			m_mainImage.GetComponent<Animator>().SetTrigger("CLOSE");
		}
	}
}
