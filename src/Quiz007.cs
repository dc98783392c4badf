/*
 * Returns one help entry before Q007_Circle succeeds and another after.
 */
using UnityEngine;

public class Quiz007 : QuizData
{
	public override int GetHelpNo()
	{
		Q007_Circle circle = m_scene.GetItemClass<Q007_Circle>();
		if(circle.IsSuccess()){
			return(25);
		}

		return(24);
	}
}
