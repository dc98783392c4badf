using NendUnityPlugin.AD;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Scenes
{
	/// <summary>
	/// The boot scene: "MainSceneCamera" (kept across loads) with the fade mat, the message window,
	/// the banners, the ad canvas and the loading display; "InitText" and BootScene.
	/// </summary>
	public static class BootBuild
	{
		public static void Build()
		{
			GameObject cam = Obj("MainSceneCamera", null, 270, 480, 540, 960);
			MainSceneClass main = cam.AddComponent<MainSceneClass>();
			Set(main, "m_bgmClip", Arr(Clip("BGM_Title", 60)));
			Set(main, "m_seClip", Arr(Clip("SE_OK", 0.2f), Clip("SE_Cancel", 0.2f), Clip("SE_Cursor", 0.1f), Clip("SE_Success", 2), Clip("SE_Fail", 2)));

			GameObject ad = Obj("AdCanvas", cam, 0, 0, 540, 960);
			Btn("AdEndButton", ad, 230, 430, 60, 60, null);
			Obj("NendBannerObject", cam, 0, -440, 320, 50).AddComponent<NendAdBanner>();
			GameObject my = Obj("MyBannerCanvas", cam, 0, 0, 540, 960);
			MyBanner banner = my.AddComponent<MyBanner>();
			GameObject bannerImage = Pic("MyBannerImage", my, 0, -430, 540, 100);
			bannerImage.SetActive(false);
			Set(banner, "m_banner", bannerImage);

			GameObject loading = Pic("Loading", cam, 0, 0, 540, 960);
			loading.SetActive(false);
			Set(main, "m_loading", loading);
			Pic("BOMat", cam, 0, 0, 540, 960).AddComponent<BOMatScript>();

			GameObject pw = Obj("PurposeWindow", cam, 0, 0, 540, 960);
			PurposeWindow window = pw.AddComponent<PurposeWindow>();
			Anim(pw);
			Txt("WindowText", Pic("Window", pw, 0, 40, 480, 300), 0, 40, "", 440, 200);
			GameObject node = Obj("Button2Node", pw, 0, -80, 480, 80);
			Txt("Button2Text0", Btn("Button2_0", node, -110, 0, 200, 70, window.OnClickButton0).gameObject, 0, 0, "", 180, 60);
			Txt("Button2Text1", Btn("Button2_1", node, 110, 0, 200, 70, window.OnClickButton1).gameObject, 0, 0, "", 180, 60);
			node.SetActive(false);

			GameObject canvas = Obj("BootCanvas", null, 270, 480, 540, 960);
			canvas.AddComponent<BootScene>();
			Txt("InitText", canvas, 0, 0, "", 400, 60);
		}
	}
}
