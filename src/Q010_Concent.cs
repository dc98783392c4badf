/*
 * Accepts Q010_Coffee dropped on it, copies the item's switch state at that moment and removes the
 * item from the list. Clicking it while the coffee is in place returns the coffee to the list.
 * IsSwitchOn is true only while the coffee is in place with its switch on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q010_Concent : ItemObject {
	private bool m_switchOn;
	private bool m_setOn;
	
	//--------------------------------------
	public override void OnClick() {
		// Acts only while the coffee is in place.
		if(m_setOn == true) {
			PlayClickSe();
			m_setOn = false;
			m_mainImage.GetComponent<Animator>().SetTrigger("UNSET");
			m_scene.SetItemList(this.GetItemClass<Q010_Coffee>());
		}
	}

	//--------------------------------------
	public void OnLight(bool light) {
		if(light) {
			m_mainImage.GetComponent<Animator>().SetTrigger("ON");
		}
		else {
			m_mainImage.GetComponent<Animator>().SetTrigger("OFF");
		}
	}

	public bool IsSwitchOn() {
		return (m_switchOn && m_setOn);
	}
	
	//--------------------------------------
	protected override bool _ItemClick(Vector2 pos, ItemObject obj, bool detail) {
		if(obj is Q010_Coffee) {
			PlayClickSe();

			m_setOn = true;
			var coffee = (Q010_Coffee)obj;
			// Copied once, when the coffee is placed.
			m_switchOn = coffee.IsSwitchOn();
			var trigger = m_switchOn ? "SET_ON" : "SET_OFF";
			m_mainImage.GetComponent<Animator>().SetTrigger(trigger);
			
			m_scene.UnsetItemList(obj);
		}
		return false;
	}
}
