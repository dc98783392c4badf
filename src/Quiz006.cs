/*
 * Returns one help entry before Q006_Obake succeeds and another after.
 */
using UnityEngine;

public class Quiz006 : QuizData
{
	public override int GetHelpNo()
	{
		Q006_Obake obake = m_scene.GetItemClass<Q006_Obake>();
		if(obake.IsSuccess()){
			return(23);
		}

		return(22);
	}
}
