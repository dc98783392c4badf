using UnityEngine;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q002: three rooms in a ring; the door (code lock, 6 digits) in room 1, the
	/// string with the bottle and the stone hanging above the pillow in room 2, the map in room 3.
	/// The failure sequence is in no room.
	/// </summary>
	public static class Q002
	{
		public static GameObject Build()
		{
			Quiz002 quiz = Stage<Quiz002>("Q002", 7);
			Room(quiz, "Room1", 3, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 1);

			Q002_Door door = Item<Q002_Door>(quiz, "Door", 1, 0, 0, 200, 400);
			Set(door, "m_text", Txt("DoorText", DetailObj(door), 0, 160, "", 300, 40));
			Digits(door, 6);

			Q002_Himo himo = Item<Q002_Himo>(quiz, "Himo", 2, 0, 190, 40, 180);
			Anim(MainObj(himo));
			Set(himo, "m_event", MainObj(himo).AddComponent<ItemObjectEvent>());

			Q002_Binn binn = Item<Q002_Binn>(quiz, "Binn", 2, -110, 180, 60, 120);
			Anim(MainObj(binn));
			Anim(DetailObj(binn));
			Anim(ListObj(binn));
			Set(binn, "m_se", Arr(Clip("Q002_BinnLandSE"), Clip("Q002_BinnBreakSE"), Clip("Q002_BinnBlueSE", 1)));

			Q002_Ishi ishi = Item<Q002_Ishi>(quiz, "Ishi", 2, 110, 180, 60, 60);
			Anim(MainObj(ishi));
			Anim(DetailObj(ishi));
			Anim(ListObj(ishi));
			Set(ishi, "m_se", Arr(Clip("Q002_IshiBreakSE"), Clip("Q002_IshiLandSE")));

			Anim(MainObj(Item<Q002_Makura>(quiz, "Makura", 2, 0, -170, 240, 80)));

			Q002_Map map = Item<Q002_Map>(quiz, "Map", 3, 0, 60, 300, 200);
			Anim(DetailObj(map));
			Set(map, "m_se", Clip("Q002_MapSE", 1));
			Set(map, "m_text", Txt("MapText", DetailObj(map), 0, 160, "", 300, 40));

			Q002_Fail fail = Item<Q002_Fail>(quiz, "Fail", 0, 0, 0, 540, 600);
			Anim(MainObj(fail));
			Set(fail, "m_se", Clip("Q002_FailSE", 1));
			return quiz.gameObject;
		}
	}
}
