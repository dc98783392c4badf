using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Scenes
{
	/// <summary>
	/// The title: TitleScene with HttpTime, the stage picker, start, credits, form, exit and the menu.
	/// </summary>
	public static class TitleBuild
	{
		public static void Build()
		{
			GameObject canvas = Obj("TitleCanvas", null, 270, 480, 540, 960);
			TitleScene title = canvas.AddComponent<TitleScene>();
			canvas.AddComponent<HttpTime>();
			Txt("StageText", canvas, -60, -60, "", 160, 50);
			Set(title, "m_stageNumText", Txt("StageNum", canvas, 60, -60, "", 60, 50));
			Btn("StageLeft", canvas, -180, -60, 70, 70, () => title.LRButtonClick(true));
			Btn("StageRight", canvas, 180, -60, 70, 70, () => title.LRButtonClick(false));
			Btn("StartButton", canvas, 0, -170, 300, 90, () => title.ButtonClick(0));
			Btn("CreditButton", canvas, 0, -280, 300, 70, () => title.ButtonClick(2));
			Set(title, "m_formButton", Btn("FormButton", canvas, 0, -370, 300, 70, title.OnFormClick).gameObject);
			Btn("ExitButton", canvas, -220, 420, 70, 70, () => title.ButtonClick(4));
			Pic("ExitImage", canvas, -220, 420, 70, 70);
			Btn("MenuButton", canvas, 220, 420, 80, 80, title.MenuButtonClick);
			Set(title, "m_menu", MenuBuild.Build(canvas));
		}
	}
}
