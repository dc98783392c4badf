/*
 * Returns the help entry for the first unmet step, checked in order: Q008_Cat success,
 * Q008_CatFood text drawn, then Q008_Macho food.
 */
using UnityEngine;

public class Quiz008 : QuizData
{
	public override int GetHelpNo()
	{
		Q008_Cat cat = m_scene.GetItemClass<Q008_Cat>();
		if(!cat.IsSuccess()){
			return(26);
		}

		Q008_CatFood catFood = m_scene.GetItemClass<Q008_CatFood>();
		if(!catFood.IsDrawText()){
			return(27);
		}

		Q008_Macho macho = m_scene.GetItemClass<Q008_Macho>();
		if(!macho.IsFood()){
			return(28);
		}			

		return(29);
	}
}
