using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Stages
{
	/// <summary>
	/// Stage prefab Q010: four rooms in a ring, each with an Animator (the light switches them all);
	/// the door (4 digits) and the power meter in room 1, the light switch in room 2, the TV and the
	/// socket in room 3, the fridge with the coffee maker inside in room 4.
	/// </summary>
	public static class Q010
	{
		public static GameObject Build()
		{
			Quiz010 quiz = Stage<Quiz010>("Q010", 5);
			Anim(Room(quiz, "Room1", 4, 2));
			Anim(Room(quiz, "Room2", 1, 3));
			Anim(Room(quiz, "Room3", 2, 4));
			Anim(Room(quiz, "Room4", 3, 1));

			Digits(Item<Q010_Door>(quiz, "Door", 1, -100, 0, 180, 380), 4);

			Q010_Number number = Item<Q010_Number>(quiz, "Meter", 1, 150, 150, 120, 80);
			Set(number, "m_text", Txt("MeterTitle", DetailObj(number), 0, 150, "", 300, 40));
			GameObject digits = Obj("MeterDigits", DetailObj(number), 0, 0, 200, 120);
			AliNumberImage image = digits.AddComponent<AliNumberImage>();
			Sprite[] sprites = new Sprite[10];
			for (int i = 0; i < 10; i++) {
				sprites[i] = Blank("Num" + i);
			}
			Set(image, "m_number", sprites);
			Set(number, "m_number", image);
			Set(image, "m_image", Arr(Pic("MeterDigit1", digits, -50, 0, 90, 120).GetComponent<Image>(), Pic("MeterDigit2", digits, 50, 0, 90, 120).GetComponent<Image>()));

			Set(Item<Q010_Light>(quiz, "Light", 2, 0, 50, 80, 120), "m_se", Clip("Q010_LightSE"));

			Set(Item<Q010_Tv>(quiz, "Tv", 3, 0, 80, 260, 180), "m_se", Clip("Q010_TvSE"));

			Q010_Concent concent = Item<Q010_Concent>(quiz, "Concent", 3, 170, -200, 70, 70);
			Anim(MainObj(concent));

			Q010_Refrigerator fridge = Item<Q010_Refrigerator>(quiz, "Fridge", 4, 0, 0, 240, 440);
			Anim(MainObj(fridge));
			Set(fridge, "m_se", Arr(Clip("Q010_FridgeCloseSE"), Clip("Q010_FridgeOpenSE")));
			Btn("FridgeClose", MainObj(fridge), 100, 0, 40, 200, fridge.OnCloseClick);

			Q010_Coffee coffee = Item<Q010_Coffee>(quiz, "Coffee", 4, -40, 40, 80, 100);
			Anim(MainObj(coffee));
			Anim(DetailObj(coffee));
			Set(coffee, "m_se", Clip("Q010_CoffeeSE"));
			Btn("CoffeeSwitch", DetailObj(coffee), 0, -100, 100, 60, coffee.OnDetailClick);
			return quiz.gameObject;
		}
	}
}
