using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q004: three rooms in a ring; the door (code lock, 4 digits) in room 1, the
	/// notice and a hidden bug in room 2, the fire, the magnifying glass and a hidden bug in room 3.
	/// </summary>
	public static class Q004
	{
		public static GameObject Build()
		{
			Quiz004 quiz = Stage<Quiz004>("Q004", 5);
			Room(quiz, "Room1", 3, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 1);

			Digits(Item<Q004_Door>(quiz, "Door", 1, 0, 0, 200, 400), 4);

			Q004_Keiji keiji = Item<Q004_Keiji>(quiz, "Keiji", 2, -100, 80, 240, 200);
			Anim(DetailObj(keiji));
			Text small = Txt("SmallPrint", DetailObj(keiji), 0, -120, "", 300, 80);
			Set(keiji, "m_text", Arr(Txt("NoticeTitle", DetailObj(keiji), 0, 150, "", 300, 50), small));
			// The notice reads m_info.position as if the screen's centre were the world's origin
			// (a camera canvas) and the drop point less (270, 480): its frame sits that far from
			// the small print, so the glass dropped on the small print lands in it.
			GameObject info = Obj("InfoArea", small.gameObject, -270, -480, 300, 80);

			Q004_Fire fire = Item<Q004_Fire>(quiz, "Fire", 3, -130, -120, 160, 160);
			Anim(MainObj(fire));
			Set(fire, "m_se", Clip("Q004_FireSE", 1));

			Item<Q004_Glass>(quiz, "Glass", 3, 130, -200, 80, 80);

			Q004_Mushi mushi1 = Item<Q004_Mushi>(quiz, "Mushi1", 2, 150, -180, 60, 60);
			Q004_Mushi mushi2 = Item<Q004_Mushi>(quiz, "Mushi2", 3, 60, 180, 60, 60);
			Set(keiji, "m_info", info.transform);
			Set(keiji, "m_mushi", Arr(mushi1, mushi2));
			return quiz.gameObject;
		}
	}
}
