using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q003: four rooms in a ring; the door (code lock, 5 digits) in room 1; the paper,
	/// the cup (pen, scissors and a fountain pen that stays), the ruler and the eraser in room 2; the
	/// clock and the fountain pen in room 3; the triangle, the tape and the remote in room 4. The pen,
	/// the scissors and the needle have no room (they come from the cup and the clock).
	/// </summary>
	public static class Q003
	{
		public static GameObject Build()
		{
			Quiz003 quiz = Stage<Quiz003>("Q003", 8);
			Room(quiz, "Room1", 4, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 4);
			Room(quiz, "Room4", 3, 1);

			Q003_Door door = Item<Q003_Door>(quiz, "Door", 1, 0, 0, 200, 400);
			Digits(door, 5);

			Q003_Paper paper = Item<Q003_Paper>(quiz, "Paper", 2, -120, 40, 200, 150);
			Anim(DetailObj(paper));
			Set(paper, "m_se", Arr(Clip("Q003_WriteSE"), Clip("Q003_CutSE")));

			Q003_Cup cup = Item<Q003_Cup>(quiz, "Cup", 2, 140, 40, 100, 140);
			GameObject cupDetail = DetailObj(cup);
			Set(cup, "m_penDetailImage", Btn("CupPen", cupDetail, -100, 0, 60, 200, cup.OnPenClick).gameObject);
			Set(cup, "m_hasamiDetailImage", Btn("CupHasami", cupDetail, 0, 0, 60, 200, cup.OnHasamiClick).gameObject);
			Set(cup, "m_mannennDetailImage", Btn("CupMannenn", cupDetail, 100, 0, 60, 200, cup.OnMannennClick).gameObject);

			Item<Q003_Jougi>(quiz, "Jougi", 2, -100, -200, 160, 40);
			Item<Q003_Eraser>(quiz, "Eraser", 2, 120, -200, 60, 40);

			Q003_Clock clock = Item<Q003_Clock>(quiz, "Clock", 3, 0, 80, 200, 200);
			Anim(MainObj(clock));
			Anim(DetailObj(clock));
			Set(clock, "m_se", Clip("Q003_ClockSE", 1));
			clock.m_text = Txt("ClockText", DetailObj(clock), 0, 170, "", 300, 40);
			Btn("ClockButton", DetailObj(clock), 0, -120, 80, 60, clock.DetailButtonClick);
			Btn("ClockNeedle", DetailObj(clock), 0, 40, 30, 140, clock.DetailNeedleClick);
			Item<Q003_Mannenn>(quiz, "Mannenn", 3, 120, -200, 140, 30);

			Q003_Sannkaku tri = Item<Q003_Sannkaku>(quiz, "Sannkaku", 4, -140, -150, 120, 100);
			Anim(DetailObj(tri));
			Anim(ListObj(tri));
			Item<Q003_Tape>(quiz, "Tape", 4, 140, -150, 80, 80);

			Q003_AC ac = Item<Q003_AC>(quiz, "AC", 4, 0, 80, 100, 200);
			GameObject acDetail = DetailObj(ac);
			Anim(acDetail);
			Anim(ListObj(ac));
			GameObject cover = Pic("ACCover", acDetail, 0, -60, 160, 200);
			Set(ac, "m_event", cover.AddComponent<ItemObjectEvent>());
			Set(ac, "m_detailMoveImage", Arr((RectTransform)cover.transform));
			ac.m_needleRot = (RectTransform)Pic("ACNeedle", acDetail, 0, 60, 20, 120).transform;
			Btn("ACUp", acDetail, -120, 160, 80, 60, ac.OnDetailUpClick);
			Btn("ACRetry", acDetail, 120, 160, 80, 60, ac.OnFaileClick);

			Item<Q003_Pen>(quiz, "Pen", 0, 0, 0, 60, 200);
			Item<Q003_Hasami>(quiz, "Hasami", 0, 0, 0, 100, 160);

			// The needle comes bent (30 degrees); each tap on its close-up turns it back by 10.
			Q003_Needle needle = Item<Q003_Needle>(quiz, "Needle", 0, 0, 0, 20, 120);
			GameObject rot = Pic("NeedleRot", DetailObj(needle), 0, 0, 40, 300);
			Set(needle, "m_rotObject", rot);
			Set(needle, "m_rotListObject", Pic("NeedleRotList", ListObj(needle), 0, 0, 10, 70));
			Set(needle, "m_rot", 30);
			rot.transform.rotation = Quaternion.Euler(0, 0, 30);
			ListObj(needle).transform.Find("NeedleRotList").rotation = Quaternion.Euler(0, 0, 30);
			Set(needle, "m_event", rot.AddComponent<ItemObjectEvent>());
			Set(needle, "m_se", Clip("Q003_NeedleSE"));
			return quiz.gameObject;
		}
	}
}
