/*
 * Picks a help entry by progress, checked in order: Q005_Ana success, then Q005_Ana set, then
 * whether Q005_Bou2 has stopped.
 */
using UnityEngine;

public class Quiz005 : QuizData
{
	public override int GetHelpNo()
	{
		Q005_Ana ana = m_scene.GetItemClass<Q005_Ana>();
		if(ana.IsSuccess()){
			return(21);
		}
		else if(ana.IsSet()){
			return(18);
		}

		Q005_Bou2 bou = m_scene.GetItemClass<Q005_Bou2>();

		if(!bou.IsStop()){
			return(19);
		}

		return(20);
	}
}
