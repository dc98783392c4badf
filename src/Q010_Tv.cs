/*
 * Each click toggles m_switchOn and plays m_se. It sends TV_ON or TV_OFF, picked from the old
 * state, to the background animation at GetBgNo() - 1; Q010_Number reads the switch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q010_Tv : ItemObject {
	[SerializeField] private AudioClip m_se;

	private bool m_switchOn;
	public bool IsSwitchOn() {
		return m_switchOn;
	}
	

	public override void OnClick() {
		PlaySe(m_se);
		
		var trigger = m_switchOn ? "TV_OFF" : "TV_ON";
		m_switchOn = !m_switchOn;
		m_scene.SetBgAnim(this.GetBgNo()-1, trigger);
	}
}
