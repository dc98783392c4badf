using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Stage 3 (Q010) solved from its start; the power meter's digits follow the light, the
/// TV, the fridge and the plugged-in coffee maker; hint 34 throughout.
/// </summary>
public class StageQ010Tests
{
	static string Meter(GameRun g)
	{
		string s = g.Do("click Meter/MainObject", "wait 1", "show", "click DetailClose", "wait 1");
		Assert.Equal(34, GameRun.Find<GameParentScene>().GetHelpNo());
		return Regex.Match(s, "MeterDigit1: Num(\\d)").Groups[1].Value + Regex.Match(s, "MeterDigit2: Num(\\d)").Groups[1].Value;
	}

	[Fact]
	public void Stage3MeterFollowsSwitchesAndDoorOpens()
	{
		using (GameRun g = new GameRun(GameRun.Save(2))) {
			g.Do("click StartButton", "wait 2");
			Assert.Equal("08", Meter(g));
			g.Do("click RoomRight", "click Light/MainObject", "click RoomLeft");
			Assert.Equal("05", Meter(g));
			g.Do("click RoomRight", "click Light/MainObject", "click RoomRight", "click Tv/MainObject", "click RoomRight", "click Fridge/MainObject", "click RoomRight");
			Assert.Equal("17", Meter(g));
			// The coffee maker taken from the open fridge, switched on in its detail and plugged in.
			g.Do("click RoomLeft", "click Coffee/MainObject", "wait 1", "click CoffeeSwitch", "click DetailClose", "wait 1",
				"click RoomLeft", "press Coffee/ListObject", "moveto Concent/MainObject", "release", "wait 1", "click RoomRight", "click RoomRight");
			Assert.Equal("19", Meter(g));
			g.Do("click RoomLeft", "click FridgeClose", "click RoomLeft", "click Tv/MainObject", "click RoomRight", "click RoomRight");
			Assert.Equal("10", Meter(g));
			g.Do("click Door/MainObject", "wait 1", "click Up1", "click Up1", "click Up1", "click Up2", "click Up2",
				"click Down3", "click Down3", "click Down3", "click Down3", "click Down4", "click Down4");
			Assert.Contains("button NextButton", g.Do("wait 1", "show"));
		}
	}
}
