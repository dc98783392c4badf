/*
 * Polls every two seconds until Q005_Ana reports success. On success it sets both animators to
 * Success and stops polling for good; otherwise it plays the sound and the Fail animation on the
 * scene image, then waits another two seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q005_Hachi : ItemObject
{
	[SerializeField]
	private AudioClip	m_se;

	private bool		m_success;
	private float		m_timer;

	public bool IsSuccess()
	{
		return(m_success);
	}

	public override void OnClick()
	{
		PlayClickSe();

		StartDetailWindow();
	}

	private void Update()
	{
		if(!m_success){
			m_timer += Time.deltaTime;
			if(2.0f < m_timer){
				m_timer = 0.0f;

				Q005_Ana ana = this.GetItemClass<Q005_Ana>();
				if(ana.IsSuccess()){
					m_success = true;
					m_mainImage.GetComponent<Animator>().SetTrigger("Success");
					m_detailImage.GetComponent<Animator>().SetTrigger("Success");
				}
				else{
					PlaySe(m_se);
					m_mainImage.GetComponent<Animator>().SetTrigger("Fail");
				}
			}
		}
	}
}
