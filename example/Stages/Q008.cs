using UnityEngine;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q008: four rooms in a ring; the door (code lock, 4 digits) in room 1, the cat
	/// and the teaser in room 2, the man in room 3, the plate and the cat food in room 4.
	/// </summary>
	public static class Q008
	{
		public static GameObject Build()
		{
			Quiz008 quiz = Stage<Quiz008>("Q008", 7);
			Room(quiz, "Room1", 4, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 4);
			Room(quiz, "Room4", 3, 1);

			Digits(Item<Q008_Door>(quiz, "Door", 1, 0, 0, 200, 400), 4);

			Q008_Cat cat = Item<Q008_Cat>(quiz, "Cat", 2, -60, -100, 200, 160);
			Anim(MainObj(cat));
			Set(MainObj(cat).AddComponent<Q008_CatAnimEvent>(), "m_cat", cat);
			Set(cat, "m_se", Arr(Clip("Q008_CatFailSE", 1), Clip("Q008_CatSuccessSE", 1)));
			Set(cat, "m_text", Txt("CatText", DetailObj(cat), 0, 160, "", 360, 40));
			Item<Q008_Jarashi>(quiz, "Jarashi", 2, 140, 150, 60, 160);

			Q008_Macho macho = Item<Q008_Macho>(quiz, "Macho", 3, 0, -20, 200, 360);
			Anim(MainObj(macho));
			Set(macho, "m_se", Clip("Q008_MachoSE", 1));

			Q008_Sara sara = Item<Q008_Sara>(quiz, "Sara", 4, -100, -150, 140, 60);
			Anim(ListObj(sara));
			Anim(DetailObj(sara));
			GameObject soko = Pic("SaraSoko", DetailObj(sara), 0, 0, 300, 300);
			soko.AddComponent<ItemObjectEvent>();
			Set(sara, "m_sokoRect", (RectTransform)soko.transform);
			Btn("SaraTurn", DetailObj(sara), 0, -170, 120, 50, sara.OnDetailClick);

			Q008_CatFood food = Item<Q008_CatFood>(quiz, "CatFood", 4, 120, -120, 100, 120);
			Anim(ListObj(food));
			Anim(DetailObj(food));
			Set(food, "m_text", Txt("CatFoodText", DetailObj(food), 0, 160, "", 360, 40));
			Btn("CatFoodTurn", DetailObj(food), 0, -170, 120, 50, food.OnDetailClick);
			return quiz.gameObject;
		}
	}
}
