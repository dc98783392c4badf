using UnityEngine;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q005: four rooms in a ring; the door (code lock, 4 digits) in room 1, the map
	/// and the saw in room 2, the two sticks in room 3, the hole and the bee in room 4.
	/// </summary>
	public static class Q005
	{
		public static GameObject Build()
		{
			Quiz005 quiz = Stage<Quiz005>("Q005", 5);
			Room(quiz, "Room1", 4, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 4);
			Room(quiz, "Room4", 3, 1);

			Digits(Item<Q005_Door>(quiz, "Door", 1, 0, 0, 200, 400), 4);
			Item<Q005_Map>(quiz, "Map", 2, -80, 120, 200, 140);
			Item<Q005_Noko>(quiz, "Noko", 2, 100, -150, 160, 60);

			Q005_Bou1 bou1 = Item<Q005_Bou1>(quiz, "Bou1", 3, -100, -100, 40, 200);
			Anim(DetailObj(bou1));
			Anim(ListObj(bou1));
			Set(bou1, "m_se", Clip("Q005_NokoSE", 1));

			Q005_Bou2 bou2 = Item<Q005_Bou2>(quiz, "Bou2", 3, 100, -100, 40, 200);
			Anim(DetailObj(bou2));
			Set(bou2, "m_se", Clip("Q005_NokoSE", 1));
			Btn("Bou2Turn", DetailObj(bou2), 0, -160, 120, 50, bou2.DetailButtonClick);

			Anim(MainObj(Item<Q005_Ana>(quiz, "Ana", 4, 0, -100, 160, 160)));
			Q005_Hachi hachi = Item<Q005_Hachi>(quiz, "Hachi", 4, 0, 150, 100, 80);
			Anim(MainObj(hachi));
			Anim(DetailObj(hachi));
			Set(hachi, "m_se", Clip("Q005_HachiSE", 0.5f));
			return quiz.gameObject;
		}
	}
}
