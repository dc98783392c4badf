using UnityEngine;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q006: three rooms in a ring; the ghost with the X piece and its mark in room 1
	/// (the piece and mark sit in the room itself, so the piece's start position is a room position),
	/// the camera in room 2, the door (code lock, 4 digits) in room 3.
	/// </summary>
	public static class Q006
	{
		public static GameObject Build()
		{
			Quiz006 quiz = Stage<Quiz006>("Q006", 4);
			GameObject room1 = Room(quiz, "Room1", 3, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 1);

			Q006_Obake obake = Item<Q006_Obake>(quiz, "Obake", 1, 0, 80, 200, 240);
			Anim(MainObj(obake));
			Anim(DetailObj(obake));
			Set(obake, "m_se", Arr(Clip("Q006_ShutterSE"), Clip("Q006_FailSE", 1)));

			// The X piece is dragged by its own trigger; the Batu item keeps no room image.
			Q006_Batu batu = Item<Q006_Batu>(quiz, "Batu", 0, 0, 0, 60, 60);
			GameObject piece = Pic("BatuPiece", room1, -180, -220, 60, 60);
			ItemObjectEvent ev = piece.AddComponent<ItemObjectEvent>();
			Set(batu, "m_batuObject", piece.transform);
			Set(batu, "m_successObject", Pic("BatuMark", room1, 60, 140, 60, 60).transform);
			Set(batu, "m_event", ev);

			Item<Q006_Camera>(quiz, "Camera", 2, 100, -180, 100, 80);

			Q006_Door door = Item<Q006_Door>(quiz, "Door", 3, 0, 0, 200, 400);
			Digits(door, 4);
			return quiz.gameObject;
		}
	}
}
