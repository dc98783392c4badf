using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example.Scenes
{
	/// <summary>
	/// The game scene: "BgParent" and "ItemParent" (drawn under the stage: rooms not on show, items'
	/// own images), "MainCanvas" (the stage goes in here) and "GameCanvas" with GameParentScene, the
	/// room arrows, the item list, the detail window, the fail and success results, the menu button
	/// and the menu.
	/// </summary>
	/// <summary>
	/// Stands in for the success result's animation clips: the final one ("Start2") shows no Next
	/// button, the normal one ("Start") does.
	/// </summary>
	public class ResultClips : MonoBehaviour
	{
		public GameObject m_next;

		void Update()
		{
			AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if (info.IsName("Start2")) m_next.SetActive(false);
			else if (info.IsName("Start")) m_next.SetActive(true);
		}
	}

	public static class GameBuild
	{
		public static void Build()
		{
			Obj("BgParent", null, -1000, 480, 540, 600).AddComponent<OffStage>();
			Obj("ItemParent", null, -2000, 480, 540, 600).AddComponent<OffStage>();
			Obj("MainCanvas", null, 270, 480, 540, 960);
			GameObject ui = Obj("GameCanvas", null, 270, 480, 540, 960);
			GameParentScene game = ui.AddComponent<GameParentScene>();

			Set(game, "m_leftButton", Btn("RoomLeft", ui, -235, 40, 60, 120, () => game.OnLRButtonClick(true)).gameObject);
			Set(game, "m_rightButton", Btn("RoomRight", ui, 235, 40, 60, 120, () => game.OnLRButtonClick(false)).gameObject);
			Set(game, "m_backButton", Btn("RoomBack", ui, 0, -230, 160, 60, game.OnBackButtonClick).gameObject);

			GameObject listRoot = Pic("ItemList", ui, 0, -360, 540, 120);
			ItemList list = listRoot.AddComponent<ItemList>();
			Btn("LeftButton", listRoot, -240, 0, 50, 100, () => list.OnLRButtonClick(true));
			Btn("RightButton", listRoot, 240, 0, 50, 100, () => list.OnLRButtonClick(false));
			GameObject slots = Obj("ListImage", listRoot, 0, 0, 440, 100);
			for (int i = 0; i < 5; i++) {
				Pic("Slot" + (i + 1), slots, -176 + i * 88, 0, 84, 84).AddComponent<ItemListEvent>();
			}
			Set(game, "m_itemList", list);

			GameObject detailRoot = Obj("Detail", ui, 0, 40, 540, 600);
			DetailWindow detail = detailRoot.AddComponent<DetailWindow>();
			Anim(detailRoot);
			GameObject frame = Pic("DetailWindow", detailRoot, 0, 0, DetailWindow.WINDOW_WIDTH, 580);
			Pic("InnerBG", frame, 0, 0, 440, 440);
			Btn("DetailClose", frame, 0, -250, 160, 60, () => detail.EndWindow(true));
			Set(game, "m_detailWindow", detail);

			Btn("MenuButton", ui, 220, 420, 80, 80, game.MenuButtonClick);

			GameObject fail = Pic("Fail", ui, 0, 40, 540, 600);
			fail.AddComponent<Fail>();
			Anim(fail);
			Text failRetry = Txt("FailRetryLabel", Btn("RetryButton", fail, -120, -200, 200, 70, game.Retry).gameObject, 0, 0, "", 180, 50);
			Text failTitle = Txt("FailTitleLabel", Btn("TitleButton", fail, 120, -200, 200, 70, game.ToTitle).gameObject, 0, 0, "", 180, 50);
			Set(game, "m_Fail", fail.GetComponent<Fail>());

			GameObject success = Pic("Success", ui, 0, 40, 540, 600);
			success.AddComponent<Success>();
			Anim(success);
			Text next = Txt("NextLabel", Btn("NextButton", success, -120, -200, 200, 70, game.ToNext).gameObject, 0, 0, "", 180, 50);
			success.AddComponent<ResultClips>().m_next = next.transform.parent.gameObject;
			Text successTitle = Txt("SuccessTitleLabel", Btn("TitleButton", success, 120, -200, 200, 70, game.ToTitle).gameObject, 0, 0, "", 180, 50);
			Set(game, "m_Success", success.GetComponent<Success>());
			Set(game, "m_changeText", Arr(failRetry, next, successTitle, failTitle));

			Set(game, "m_menu", MenuBuild.Build(ui));
		}
	}
}
