/*
 * Forwards an animation event on its own object to the linked Q008_Cat.
 */
using UnityEngine;

public class Q008_CatAnimEvent : MonoBehaviour
{
	[SerializeField]
	private Q008_Cat	m_cat;
	
	public void OnAnimEvent()
	{
		m_cat.OnCatAnimEvent();
	}
}
