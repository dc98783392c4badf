using UnityEngine;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q001: four rooms in a ring; the door (code lock, 4 digits) in room 1, the map in
	/// room 2, the bottle in room 3, the stone in room 4.
	/// </summary>
	public static class Q001
	{
		public static GameObject Build()
		{
			Quiz001 quiz = Stage<Quiz001>("Q001", 4);
			Room(quiz, "Room1", 4, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 4);
			Room(quiz, "Room4", 3, 1);

			Q001_Door door = Item<Q001_Door>(quiz, "Door", 1, 0, 0, 200, 400);
			Set(door, "m_text", Txt("DoorText", DetailObj(door), 0, 160, "", 300, 40));
			Digits(door, 4);

			Q001_Map map = Item<Q001_Map>(quiz, "Map", 2, 0, 60, 300, 200);
			Anim(DetailObj(map));
			Set(map, "m_se", Clip("Q001_MapSE", 1));
			Set(map, "m_text", Txt("MapText", DetailObj(map), 0, 160, "", 300, 40));

			Q001_Binn binn = Item<Q001_Binn>(quiz, "Binn", 3, 120, -150, 80, 160);
			Anim(DetailObj(binn));
			Anim(ListObj(binn));
			Set(binn, "m_se", Clip("Q001_BinnSE", 1));

			Item<Q001_Ishi>(quiz, "Ishi", 4, -120, -200, 80, 60);
			return quiz.gameObject;
		}
	}
}
