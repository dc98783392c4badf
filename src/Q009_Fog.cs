/*
 * Exposes FogErase, which only sets the Start trigger on the main image.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Q009_Fog : ItemObject
{
	public void FogErase()
	{
		m_mainImage.GetComponent<Animator>().SetTrigger("Start");
	}
}
