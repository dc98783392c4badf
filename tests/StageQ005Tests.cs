using Xunit;

/// <summary>
/// Stage 6 (Q005) solved from its start, its hint number checked after each step: the
/// second stick cut, the first cut and set in the hole, the second set; the bee then calms.
/// </summary>
public class StageQ005Tests
{
	[Fact]
	public void Stage6SolvedWithHintAfterEachStep()
	{
		using (GameRun g = new GameRun(GameRun.Save(5))) {
			g.Do("click StartButton", "wait 2");
			GameParentScene game = GameRun.Find<GameParentScene>();
			Assert.Equal(19, game.GetHelpNo());
			g.Do("click RoomRight", "click Noko/MainObject", "wait 1", "click DetailClose", "wait 1", "click RoomRight",
				"click Bou2/MainObject", "wait 1", "click Bou2Turn", "press Noko/ListObject", "moveto InnerBG", "release", "wait 1.5");
			Assert.Equal(20, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click Bou1/MainObject", "wait 1", "press Noko/ListObject", "moveto InnerBG", "release", "wait 1.5");
			Assert.DoesNotContain("Noko", g.Do("show"));
			g.Do("click DetailClose", "wait 1", "click RoomRight", "press Bou1/ListObject", "moveto Ana/MainObject", "release");
			Assert.Equal(18, game.GetHelpNo());
			Q005_Hachi bee = GameRun.Find<Q005_Hachi>();
			Assert.False(bee.IsSuccess());
			g.Do("press Bou2/ListObject", "moveto Ana/MainObject", "release");
			Assert.Equal(21, game.GetHelpNo());
			g.Do("wait 2.1");
			Assert.True(bee.IsSuccess());
			g.Do("click RoomRight", "click Door/MainObject", "wait 1", "click Up2", "click Up2", "click Up2", "click Up2",
				"click Up3", "click Up3", "click Up4", "click Up4", "click Up4");
			string s = g.Do("wait 1", "show");
			Assert.Contains("text Digit2: 4", s);
			Assert.Contains("button NextButton", s);
		}
	}
}
