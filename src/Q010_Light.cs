/*
 * Each click flips m_lightOn, which starts true, and sends the matching trigger to background
 * animations 0 to 3. It then passes the new state to Q010_Concent and Q010_Coffee.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q010_Light : ItemObject {
	private bool m_lightOn = true;
	public bool IsLight() {
		return m_lightOn;
	}

	[SerializeField] private AudioClip m_se;

	//--------------------------------------
	public override void OnClick() {
		PlaySe(m_se);

		// The trigger comes from the old state, so a lit state sends OFF.
		var trigger = m_lightOn ? "OFF" : "ON";
		
		m_lightOn = !m_lightOn;
		for(int i = 0; i < 4; i++) {
			m_scene.SetBgAnim(i, trigger);
		}

		this.GetItemClass<Q010_Concent>().OnLight(m_lightOn);
		this.GetItemClass<Q010_Coffee>().OnLight(m_lightOn);
	}
}
