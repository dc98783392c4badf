using UnityEngine;
using Xunit;

/// <summary>
/// The stage picker wraps over the unlocked stages only, the chosen stage starts, credits
/// open, BGM plays, and the form button is there only in Japanese.
/// </summary>
public class TitleTests
{
	[Fact]
	public void PickerWrapsOverUnlockedStagesStartsAndOpensCredits()
	{
		using (GameRun g = new GameRun(GameRun.Save(2))) {
			Assert.True(GameRun.Find<MainSceneClass>().IsBGMPlay());
			string s = g.Do("show");
			Assert.Contains("text StageNum: 3", s);
			Assert.DoesNotContain("FormButton", s);
			Assert.Contains("text StageNum: 1", g.Do("click StageRight", "show"));
			Assert.Contains("text StageNum: 2", g.Do("click StageRight", "show"));
			Assert.Contains("text StageNum: 1", g.Do("click StageLeft", "show"));
			Assert.Contains("text StageNum: 3", g.Do("click StageLeft", "show"));
			Assert.Contains("text StageNum: 1", g.Do("click StageRight", "show"));
			Assert.Contains("scene GameMainScene", g.Do("click StartButton", "wait 1"));
			Assert.Equal(0, GlobalData.GetStage());
		}
		using (GameRun g = new GameRun(null, false, AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_JA)) {
			Assert.Contains("text StageText: " + GlobalData.GetStringData("ST_TITLE004"), g.Do("show"));
			Assert.Contains("OpenURL https://docs.google.com/forms/", g.Do("click FormButton"));
			Assert.Contains("scene CreditScene", g.Do("click CreditButton", "wait 1"));
		}
	}
}
