using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The daily hint point and the own banner: the title asks the game server stand-in for the day
/// count and grants one daily point on a new day; MyBanner loads from it, and both give up without
/// it.
/// </summary>
public class GameServerTests
{
	static int SavedDay()
	{
		return SaveData.SaveDataFromByte(GlobalData.GetSaveBin()).helpDay;
	}

	[Fact]
	public void NewDayGivesOnePointAndTheBannerLoads()
	{
		using (GameRun g = new GameRun(null, true)) {
			// The run starts from a fresh save with no point.
			Assert.True(g.WaitFor(() => GlobalData.GetHelpPoint() == 1));
			Assert.Equal((int)(DateTime.UtcNow.Date - DateTime.UnixEpoch).TotalDays, SavedDay());
			Assert.True(g.WaitFor(() => GameRun.Find<MyBanner>().IsSuccess()));
			Assert.Contains("image MyBannerImage", g.Do("show"));

			// A second title visit the same day grants nothing.
			g.Do("click CreditButton", "wait 1.5", "click BackButton", "wait 1.5");
			Assert.Equal("TitleScene", Engine.SceneName);
			g.Do("wait 2");
			Assert.Equal(1, GlobalData.GetHelpPoint());
		}
	}

	[Fact]
	public void WithoutTheServerTheTitleWorksAndGrantsNothing()
	{
		using (GameRun g = new GameRun()) {
			Assert.True(g.WaitFor(() => GameRun.Find<MyBanner>().IsStop()));
			Assert.False(GameRun.Find<MyBanner>().IsSuccess());
			Assert.Equal(0, GlobalData.GetHelpPoint());
			Assert.Equal(0, SavedDay());
			Assert.Contains("text StageNum: 1", g.Do("show"));
			Assert.Contains("scene GameMainScene", g.Do("click StartButton", "wait 1"));
		}
	}
}
