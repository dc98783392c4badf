using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q007: two rooms; the door (code lock, 5 digits) in room 1, the circle with
	/// three arrows and their places in room 2.
	/// </summary>
	public static class Q007
	{
		public static GameObject Build()
		{
			Quiz007 quiz = Stage<Quiz007>("Q007", 3);
			Room(quiz, "Room1", 2, 2);
			GameObject room2 = Room(quiz, "Room2", 1, 1);

			Q007_Door door = Item<Q007_Door>(quiz, "Door", 1, 0, 0, 200, 400);
			door.m_text = Arr(Txt("DoorText1", DetailObj(door), 0, 170, "", 380, 40), Txt("DoorText2", DetailObj(door), 0, 130, "", 380, 40));
			Digits(door, 5);

			Q007_Circle circle = Item<Q007_Circle>(quiz, "Circle", 2, 0, 150, 240, 240);
			Anim(MainObj(circle));
			Set(circle, "m_se", Clip("Q007_CircleSE", 1));

			// Each arrow turns 45 degrees back a tap, from its start to its right way (1, 2 and 3
			// taps), then drags to its place.
			int[,] rots = { { 0, 315 }, { 90, 0 }, { 180, 45 } };
			Q007_Yajirushi[] arrows = new Q007_Yajirushi[3];
			for (int i = 0; i < 3; i++) {
				Q007_Yajirushi a = Item<Q007_Yajirushi>(quiz, "Arrow" + (i + 1), 2, -150 + i * 150, -150, 80, 80);
				Set(a, "m_rot", rots[i, 0]);
				Set(a, "m_successRot", rots[i, 1]);
				Set(a, "m_imageRect", MainObj(a).transform);
				Set(a, "m_successPos", Pic("Place" + (i + 1), room2, -150 + i * 150, 20, 80, 80).transform);
				Set(a, "m_event", MainObj(a).AddComponent<ItemObjectEvent>());
				arrows[i] = a;
			}
			Set(circle, "m_yajirushi", arrows);
			return quiz.gameObject;
		}
	}
}
