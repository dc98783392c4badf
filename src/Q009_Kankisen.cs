/*
 * Counts the Q009_Hane items dropped on it and, at the third, erases every linked Q009_Fog. After
 * that it accepts a Q009_Hikouki, which stops it and its Q009_KankisenBlue. IsFogErase and IsStop
 * expose this progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//--------------------------------------
public class Q009_Kankisen : ItemObject {
	[SerializeField] private Q009_Fog[] m_fog;
	[SerializeField] private Q009_KankisenBlue m_kankisen2;

	[SerializeField] private AudioClip m_se;

	private int m_haneNum;
	private bool m_stop;
	public bool IsFogErase() {
		return (m_haneNum >= 3);
	}
	public bool IsStop() {
		return m_stop;
	}

	//--------------------------------------
	protected override bool _ItemClick(Vector2 pos, ItemObject obj, bool detail) {
		if(obj is Q009_Hane) {
			PlayClickSe();
			m_haneNum++;
			// The animator receives the running count.
			m_mainImage.GetComponent<Animator>().SetInteger("Hane", m_haneNum);
			m_scene.UnsetItemList(obj);

			if(m_haneNum >= 3) {
				PlaySe(m_se);
				for(var i = 0; i < m_fog.Length; i++) {
					m_fog[i].FogErase();
				}
			}
		}

		// Checked after the Hane block, so a Hikouki is refused until the fog is gone.
		if(m_haneNum >= 3 && obj is Q009_Hikouki) {
			m_scene.UnsetItemList(obj);
			
			PlayClickSe();
			m_mainImage.GetComponent<Animator>().SetTrigger("Stop");
			m_kankisen2.RotateStop();
			m_stop = true;
		}

		return false;
	}
}
