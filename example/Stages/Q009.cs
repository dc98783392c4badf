using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q009: four rooms in a ring; the door (4 digits) and the muscleman in room 1, the
	/// washroom in room 2 (the fan, the fogged mirror, two fogs), the blue fan in room 3, the toy
	/// plane in room 4. The three blades (the plane's two, the muscleman's one) are list-only items.
	/// The mirror's glass is a 160 x 160 blank texture shown 1:1, which Q009_Kagami wipes.
	/// </summary>
	public static class Q009
	{
		public static GameObject Build()
		{
			Quiz009 quiz = Stage<Quiz009>("Q009", 8);
			Room(quiz, "Room1", 4, 2);
			Room(quiz, "Room2", 1, 3);
			Room(quiz, "Room3", 2, 4);
			Room(quiz, "Room4", 3, 1);

			Digits(Item<Q009_Door>(quiz, "Door", 1, -100, 0, 180, 380), 4);

			Q009_Hane haneL = Item<Q009_Hane>(quiz, "BladeLeft", 0, 0, 0, 80, 40);
			Q009_Hane haneR = Item<Q009_Hane>(quiz, "BladeRight", 0, 0, 0, 80, 40);
			Q009_Hane haneM = Item<Q009_Hane>(quiz, "BladeMacho", 0, 0, 0, 80, 40);

			Q009_Macho macho = Item<Q009_Macho>(quiz, "Macho", 1, 150, -50, 140, 300);
			Anim(MainObj(macho));
			Set(macho, "m_event", MainObj(macho).AddComponent<ItemObjectEvent>());
			Set(macho, "m_hane", haneM);
			Set(macho, "m_se", Clip("Q009_MachoSE"));

			Q009_KankisenBlue blue = Item<Q009_KankisenBlue>(quiz, "BlueFan", 3, 0, 150, 160, 160);
			Anim(MainObj(blue));
			Anim(DetailObj(blue));
			Set(blue, "m_event", Pic("BlueFanBlades", DetailObj(blue), 0, 0, 300, 300).AddComponent<ItemObjectEvent>());
			Set(blue, "m_rot", 200f);

			Q009_Kankisen fan = Item<Q009_Kankisen>(quiz, "Fan", 2, 160, 220, 120, 120);
			Anim(MainObj(fan));
			Set(fan, "m_kankisen2", blue);
			Set(fan, "m_se", Clip("Q009_FanSE"));

			Q009_Kagami kagami = Item<Q009_Kagami>(quiz, "Kagami", 2, -60, 100, 200, 200);
			GameObject glass = Obj("Mirror", MainObj(kagami), 0, 0, 160, 160);
			Image glassImage = Img(glass, "Q009_Mirror");
			glassImage.sprite = Blank("Q009_Mirror", 160, 160);
			Set(kagami, "m_image", glassImage);
			Set(kagami, "m_event", glass.AddComponent<ItemObjectEvent>());
			Set(kagami, "m_kankisen", fan);
			Set(kagami, "m_se", Clip("Q009_MirrorSE"));
			Set(blue, "m_kagami", kagami);

			// The fogs lie over the mirror and the washroom until the fan clears them.
			Q009_Fog fog1 = Item<Q009_Fog>(quiz, "Fog1", 2, -60, 100, 240, 240);
			Q009_Fog fog2 = Item<Q009_Fog>(quiz, "Fog2", 2, 60, -150, 300, 200);
			Anim(MainObj(fog1));
			Anim(MainObj(fog2));
			Set(fan, "m_fog", Arr(fog1, fog2));

			Q009_Hikouki plane = Item<Q009_Hikouki>(quiz, "Plane", 4, 100, -200, 160, 80);
			Anim(DetailObj(plane));
			Anim(ListObj(plane));
			Set(plane, "m_hane", new ItemObject[] { haneL, haneR });
			Set(plane, "m_leftEvent", Wing(plane, "WingLeft", -130, 0));
			Set(plane, "m_rightEvent", Wing(plane, "WingRight", 130, 1));
			return quiz.gameObject;
		}

		// A blade on the plane's close-up: swiped (EventTrigger) or tapped (Button) off.
		static ItemObjectEvent Wing(Q009_Hikouki plane, string name, float x, int no)
		{
			Button b = Btn(name, DetailObj(plane), x, 0, 120, 60, () => plane.OnHaneClick(no));
			return b.gameObject.AddComponent<ItemObjectEvent>();
		}
	}
}
