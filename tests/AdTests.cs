using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// With no points, the offer, then the reward video (no fill) and the own banner with its
/// 20-second countdown earn a saved point; with the server away, the failure notice. Banners:
/// the state machine on the title runs over the no-fill ad services and stops; leaving the
/// title stops the banners.
/// </summary>
public class AdTests
{
	// Waits (game time, and some real time for the web requests) until the screen shows what.
	static string Until(GameRun g, string what)
	{
		string s = "";
		g.WaitFor(() => (s = g.Do("show")).Contains(what));
		return s;
	}

	[Fact]
	public void RewardAdGivesAPointAfterTheOwnBannerCountdown()
	{
		int today = (int)(DateTime.UtcNow.Date - new DateTime(1970, 1, 1)).TotalDays;
		using (GameRun g = new GameRun(MenuTests.Save(0, 0, today), true)) {
			string s = g.Do("click StageLeft", "click StartButton", "wait 2", "click MenuButton", "click HelpButton", "wait 1", "show");
			Assert.Contains("text WindowText: " + GlobalData.GetStringData("ST_MENU003"), s);
			g.Do("click Button2_0");
			s = Until(g, "text AdNum: 20");
			Assert.Contains("image MyBannerImage", s);
			Assert.Contains("image AdBG", s);
			MainSceneClass main = GameRun.Find<MainSceneClass>();
			Assert.True(main.IsStopAd());
			Assert.False(main.IsSuccessAd());
			s = g.Do("wait 19.5", "show");
			Assert.Contains("text AdNum: 1", s);
			Assert.Contains("text HelpPointNum: 0", s);
			s = g.Do("wait 1.6", "show");
			Assert.Contains("text HelpPointNum: 1", s);
			Assert.DoesNotContain("AdBG", s);
			Assert.DoesNotContain("MyBannerImage", s);
			g.Do("wait 0.5");
			Assert.Equal(1, g.Saved.helpPoint);
		}
		using (GameRun g = new GameRun(MenuTests.Save(0, 0))) {
			g.Do("click StageLeft", "click StartButton", "wait 2", "click MenuButton", "click HelpButton", "wait 1", "click Button2_0");
			string s = Until(g, "広告の読み込みに失敗しました");
			Assert.Contains("text WindowText: 広告の読み込みに失敗しました", s);
			Assert.DoesNotContain("AdBG", s);
			s = g.Do("wait 1.5", "tap", "wait 1", "show");
			Assert.DoesNotContain("WindowText", s);
			Assert.Contains("text HelpPointNum: 0", s);
			Assert.Equal(MenuTests.Save(0, 0), File.ReadAllBytes(g.SavePath));
		}
	}

	[Fact]
	public void TitleBannersRunOverNoFillAndStopOnLeaving()
	{
		using (GameRun g = new GameRun(null, true)) {
			object ad = MenuTests.F(GameRun.Find<MainSceneClass>(), "m_ad");
			MyBanner my = GameRun.Find<MyBanner>();
			Assert.Contains("image MyBannerImage", Until(g, "MyBannerImage"));
			Assert.True(my.IsSuccess());
			g.Do("click CreditButton", "wait 1");
			Assert.True((bool)MenuTests.F(ad, "m_bannerStop"));
			Assert.True(my.IsStop());
			Assert.DoesNotContain("MyBannerImage", g.Do("show"));
			// Back on the title, frame by frame: Amazon's banner errs (1), nend's is shown (2)
			// and fails to receive (3), and the machine stops (0).
			g.Do("click BackButton");
			List<int> states = new List<int>();
			for (int i = 0; i < 120; i++) {
				Engine.Step();
				int move = (int)MenuTests.F(ad, "m_bannerMove");
				if (states.Count == 0 ? move != 0 : states[states.Count - 1] != move) states.Add(move);
			}
			Assert.Equal("TitleScene", Engine.SceneName);
			Assert.Equal(new int[] { 1, 2, 3, 0 }, states);
			Assert.False((bool)MenuTests.F(ad, "m_bannerStop"));
			Assert.Contains("image MyBannerImage", Until(g, "MyBannerImage"));
		}
	}
}
