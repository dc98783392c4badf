using UnityEngine;
using static Example.Build;

namespace Example.Scenes
{
	/// <summary>
	/// The credits: CreditScene, its three headings, a link button per CREDIT_LINK_ID ("Link0" ...)
	/// and the back button.
	/// </summary>
	public static class CreditBuild
	{
		public static void Build()
		{
			GameObject canvas = Obj("CreditCanvas", null, 270, 480, 540, 960);
			CreditScene credit = canvas.AddComponent<CreditScene>();
			Txt("PresentedText", canvas, 0, 420, "", 400, 40);
			Txt("ImageText", canvas, 0, 260, "", 400, 40);
			Txt("SoundText", canvas, 0, -40, "", 400, 40);
			int links = System.Enum.GetValues(typeof(CREDIT_LINK_ID)).Length;
			for (int i = 0; i < links; i++) {
				int no = i;
				Btn("Link" + i, canvas, i % 2 == 0 ? -130 : 130, 360 - i / 2 * 60, 240, 50, () => credit.OnLinkClick(no));
			}
			Btn("BackButton", canvas, 0, -420, 200, 70, credit.OnBackClick);
		}
	}
}
