/*
 * Drives an Animator with the Start, Start2 and End triggers; m_start lets each start fire only
 * once until AnimReset. IsEndAnim checks layer 0's current state.
 */
using UnityEngine;

public class Success : MonoBehaviour {
	public bool m_start;
	// Use this for initialization
	void Start () {
	}
	public void AnimStart()
	{
		if (!m_start){
			m_start = true;
			GetComponent<Animator>().SetTrigger("Start");
		}
	}
	public void Anim2Start()
	{
		if (!m_start){
			m_start = true;
			GetComponent<Animator>().SetTrigger("Start2");
		}
	}
	public void AnimReset()
	{
		if (m_start){
			m_start = false;
			GetComponent<Animator>().SetTrigger("End");
		}
	}
	public bool IsEndAnim()
	{
		AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		// normalizedTime counts completed passes, so 1.0 means the state has played through once.
		if (info.normalizedTime >= 1.0f){
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
	}

}
