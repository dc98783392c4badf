/*
 * Each frame until solved, checks whether every Q007_Yajirushi is at its target rotation. Once all
 * are, it calls AllSuccess on each one, plays the sound, starts the animation and stops checking.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q007_Circle : ItemObject
{
	[SerializeField]
	private Q007_Yajirushi[]	m_yajirushi;
	[SerializeField]
	private AudioClip	m_se;

	private bool		m_success;

	public bool IsSuccess()
	{
		return(m_success);
	}

	void Update()
	{
		if(!m_success){
			m_success = true;
			for(int i = 0;i < m_yajirushi.Length;i++){
				if(!m_yajirushi[i].IsRotSuccess()){
					m_success = false;
					break;
				}
			}

			if(m_success){
				for(int i = 0;i < m_yajirushi.Length;i++){
					m_yajirushi[i].AllSuccess();
				}

				PlaySe(m_se);
				m_mainImage.GetComponent<Animator>().SetTrigger("Start");
			}
		}
	}		
}
