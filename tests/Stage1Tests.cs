using Xunit;

/// <summary>
/// Stage 1 solved from its start, its hint number checked after each step.
/// </summary>
public class Stage1Tests
{
	[Fact]
	public void Stage1SolvedWithHintAfterEachStep()
	{
		using (GameRun g = new GameRun()) {
			g.Do("click StartButton", "wait 2", "click InfoNext1", "click InfoNext2", "click InfoNext3", "click InfoNext4");
			GameParentScene game = GameRun.Find<GameParentScene>();
			Assert.Equal(1, game.GetHelpNo());
			g.Do("click RoomLeft", "click Ishi/MainObject", "wait 1", "click DetailClose", "wait 1");
			Assert.Equal(1, game.GetHelpNo());
			g.Do("click RoomLeft", "click Binn/MainObject", "wait 1");
			Assert.Equal(2, game.GetHelpNo());
			// The stone dragged into the open detail window of the bottle.
			g.Do("press Ishi/ListObject", "moveto InnerBG", "release", "wait 2");
			Assert.Equal(3, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click RoomLeft", "press Binn/ListObject", "moveto Map/MainObject", "release", "wait 2");
			Assert.Equal(4, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click RoomLeft", "click Door/MainObject", "wait 1", "click Up1");
			for (int i = 0; i < 8; i++) g.Do("click Up2");
			for (int i = 0; i < 5; i++) g.Do("click Up3");
			for (int i = 0; i < 4; i++) g.Do("click Up4");
			Assert.Contains("button NextButton", g.Do("wait 1", "show"));
		}
	}
}
