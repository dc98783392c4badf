using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Scenes
{
	/// <summary>
	/// The menu of the title and game scenes: "Menu" (MenuButton) with "MenuBG" (its buttons for
	/// OnClick(0) to OnClick(10), the labels it sets by name, the switches and the point count),
	/// "AdBG" (the reward ad countdown), "AnswerBG" (the stage's answer lines) and the info pages
	/// "Info1".."Info4".
	/// </summary>
	public static class MenuBuild
	{
		public static MenuButton Build(GameObject parent)
		{
			GameObject root = Obj("Menu", parent, 0, 0, 540, 960);
			MenuButton menu = root.AddComponent<MenuButton>();
			GameObject bg = Pic("MenuBG", root, 0, 0, 540, 960);
			Set(menu, "m_bg", bg);
			Btn("MenuClose", bg, 220, 420, 80, 80, () => menu.OnClick(0));
			Txt("HelpPointText", bg, -80, 330, "", 200, 40);
			Set(menu, "m_helpPointNum", Txt("HelpPointNum", bg, 80, 330, "", 80, 40));
			Set(menu, "m_helpButton", Labelled(bg, "HelpButton", "HelpText", -130, 240, () => menu.OnClick(1)));
			Set(menu, "m_answerButton", Labelled(bg, "AnswerButton", "AnswerText", 130, 240, () => menu.OnClick(10)));
			Set(menu, "m_helpPointButton", Labelled(bg, "HelpPointButton", "HelpMoiveText", 0, 150, () => menu.OnClick(2)));
			Button bgm = Labelled(bg, "BGMButton", "BGMText", -130, 60, () => menu.OnClick(5));
			Set(menu, "m_bgmVolume", Pic("BGMOn", bgm.gameObject, 80, 0, 40, 40));
			Set(menu, "m_bgmVolumeNon", Pic("BGMOff", bgm.gameObject, 80, 0, 40, 40));
			Button se = Labelled(bg, "SEButton", "SEText", 130, 60, () => menu.OnClick(6));
			Set(menu, "m_seVolume", Pic("SEOn", se.gameObject, 80, 0, 40, 40));
			Set(menu, "m_seVolumeNon", Pic("SEOff", se.gameObject, 80, 0, 40, 40));
			Button fps = Labelled(bg, "FpsButton", "FpsText", 0, -30, () => menu.OnClick(9));
			Set(menu, "m_fpsText", Txt("FpsValue", fps.gameObject, 0, -30, "", 200, 40));
			Labelled(bg, "InfoButton", "InfoText", -130, -130, () => menu.OnClick(4));
			Set(menu, "m_reviewButton", Labelled(bg, "ReviewButton", "ReviewText", 130, -130, () => menu.OnClick(3)).gameObject);
			Set(menu, "m_titleButton", Labelled(bg, "MenuTitle", "TitleText", -130, -230, () => menu.OnClick(7)));
			Set(menu, "m_retryButton", Labelled(bg, "MenuRetry", "RetryText", 130, -230, () => menu.OnClick(8)));

			GameObject ad = Pic("AdBG", root, 0, 0, 540, 960);
			Set(menu, "m_adBg", ad);
			Set(menu, "m_adNum", Txt("AdNum", ad, 0, 300, "", 100, 60));

			GameObject answer = Pic("AnswerBG", root, 0, 0, 540, 960);
			Set(menu, "m_answerBG", answer);
			GameObject scroll = Obj("AnswerScroll", answer, 0, 40, 500, 700);
			Set(menu, "m_scrollRect", scroll.AddComponent<ScrollRect>());
			Set(menu, "m_answerContent", Obj("AnswerContent", scroll, 0, 0, 500, 700));
			Btn("AnswerBack", answer, 0, -400, 200, 70, menu.OnAnswerBack);
			answer.SetActive(false);

			GameObject[] info = new GameObject[4];
			Text[] infoText = new Text[4];
			for (int i = 0; i < info.Length; i++) {
				info[i] = Pic("Info" + (i + 1), root, 0, 0, 480, 600);
				infoText[i] = Txt("InfoText" + (i + 1), info[i], 0, 60, "", 440, 400);
				Btn("InfoNext" + (i + 1), info[i], 0, -240, 160, 70, menu.OnInfoClick);
			}
			Set(menu, "m_info", info);
			Set(menu, "m_infoText", infoText);
			return menu;
		}

		static Button Labelled(GameObject parent, string name, string label, float x, float y, UnityEngine.Events.UnityAction onClick)
		{
			Button b = Btn(name, parent, x, y, 240, 70, onClick);
			Txt(label, b.gameObject, -20, 0, "", 180, 50);
			return b;
		}
	}
}
