using System.Collections.Generic;
using Example;
using Xunit;

/// <summary>
/// Stages 2 (Q004), 4 (Q007) and 7 (Q002) solved from their start with the
/// hint number checked after each step, and each stage's failure paths ending in the fail result.
/// </summary>
public class StageQ002Q004Q007Tests
{
	static readonly string[] Pull = { "press Himo/MainObject", "move 0 -40", "release", "wait 2.5" };
	static readonly string[] PutPillow = { "click Makura/MainObject", "wait 1", "click DetailClose", "wait 1",
		"press Makura/ListObject", "moveto Makura/MainObject", "release" };

	// The door opened and each digit turned to the code the short way round.
	static string[] Code(string code)
	{
		List<string> list = new List<string> { "click Door/MainObject", "wait 1" };
		for (int i = 0; i < code.Length; i++) {
			int d = code[i] - '0';
			for (int n = 0; n < (d <= 5 ? d : 10 - d); n++) list.Add((d <= 5 ? "click Up" : "click Down") + (i + 1));
		}
		list.Add("wait 1");
		return list.ToArray();
	}

	// Stage n from the title, the stages before it cleared.
	static GameRun Start(int n, out GameParentScene game)
	{
		GameRun g = new GameRun(GameRun.Save(n - 1));
		g.Do("click StartButton", "wait 2");
		Assert.Equal(n - 1, GlobalData.GetStage());
		game = GameRun.Find<GameParentScene>();
		return g;
	}

	static void Failed(GameRun g)
	{
		Assert.Contains("button RetryButton", g.Do("show"));
		g.Do("click RetryButton", "wait 2");
	}

	[Fact]
	public void Stage2GlassOnTheNoticeRevealsTheBugs()
	{
		GameParentScene game;
		using (GameRun g = Start(2, out game)) {
			Assert.Equal(16, game.GetHelpNo());
			g.Do("click RoomLeft", "click Glass/MainObject", "wait 1", "click DetailClose", "wait 1");
			Assert.Equal(16, game.GetHelpNo());
			// The glass dropped on the notice's small print.
			string s = g.Do("click RoomLeft", "click Keiji/MainObject", "wait 1", "press Glass/ListObject", "moveto SmallPrint", "release", "wait 1", "show");
			Assert.Contains("text SmallPrint: Beware of bugs", s);
			Assert.Contains("button Mushi1/MainObject", s);
			Assert.Equal(17, game.GetHelpNo());
			s = g.Do("click DetailClose", "wait 1", "press Glass/ListObject", "moveto Mushi1/MainObject", "release", "wait 1", "show");
			Assert.Contains("image Mushi1/DetailObject", s);
			g.Do("click DetailClose", "wait 1", "click RoomLeft");
			g.Do(Code("0327"));
			Assert.Contains("button NextButton", g.Do("show"));
			// Retried, the glass on the fire burns: fail.
			g.Do("click MenuButton", "click MenuRetry", "wait 2");
			g.Do("click RoomLeft", "click Glass/MainObject", "wait 1", "click DetailClose", "wait 1", "press Glass/ListObject", "moveto Fire/MainObject", "release", "wait 1.5");
			Failed(g);
		}
	}

	[Fact]
	public void Stage4ArrowsTurnedThenDraggedToTheirPlaces()
	{
		GameParentScene game;
		using (GameRun g = Start(4, out game)) {
			g.Do("click RoomRight", "click Arrow1/MainObject", "click Arrow2/MainObject", "click Arrow3/MainObject", "click Arrow3/MainObject");
			Assert.Equal(24, game.GetHelpNo());
			g.Do("click Arrow2/MainObject", "click Arrow3/MainObject");
			Assert.Equal(25, game.GetHelpNo());
			for (int i = 1; i <= 3; i++) {
				g.Do("press Arrow" + i + "/MainObject", "move 30 60", "moveto Place" + i, "release");
				Assert.Equal(Host.Find("Place" + i).transform.position, Host.Find("Arrow" + i + "/MainObject").transform.position);
			}
			g.Do("click RoomRight");
			g.Do(Code("24097"));
			Assert.Contains("button NextButton", g.Do("show"));
		}
	}

	[Fact]
	public void Stage7StoneBrokenOnTheSecondPullTurnsTheBottleBlue()
	{
		GameParentScene game;
		using (GameRun g = Start(7, out game)) {
			Assert.Equal(5, game.GetHelpNo());
			// The bottle falls onto the pillow; the bottle and then the stone taken.
			g.Do("click RoomRight");
			g.Do(PutPillow);
			g.Do(Pull);
			g.Do("click Binn/MainObject", "wait 1", "click DetailClose", "wait 1");
			Assert.Equal(5, game.GetHelpNo());
			g.Do("click Ishi/MainObject", "wait 1", "click DetailClose", "wait 1");
			Assert.Equal(6, game.GetHelpNo());
			// The pillow taken away, the second pull breaks the stone.
			g.Do("click Makura/MainObject", "wait 1", "click DetailClose", "wait 1");
			g.Do(Pull);
			Assert.Equal(7, game.GetHelpNo());
			g.Do("click Binn/ListObject", "wait 1", "press Ishi/ListObject", "moveto InnerBG", "release", "wait 1.5");
			Assert.True(GameRun.Find<Q002_Binn>().IsBlue());
			Assert.Equal(7, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click RoomRight", "press Binn/ListObject", "moveto Map/MainObject", "release", "wait 2.5");
			Assert.Equal(8, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click RoomRight");
			g.Do(Code("855938"));
			Assert.Contains("button NextButton", g.Do("show"));
		}
	}

	[Fact]
	public void Stage7FailPaths()
	{
		GameParentScene game;
		using (GameRun g = Start(7, out game)) {
			// The trap code.
			g.Do(Code("212215"));
			g.Do("wait 2");
			Failed(g);
			// A third pull.
			g.Do("click RoomRight");
			g.Do(PutPillow);
			g.Do(Pull);
			g.Do("click Binn/MainObject", "wait 1", "click DetailClose", "wait 1");
			g.Do(Pull);
			Assert.DoesNotContain("RetryButton", g.Do("show"));
			g.Do(Pull);
			Failed(g);
			// The bottle falls with no pillow.
			g.Do("click RoomRight");
			g.Do(Pull);
			Failed(g);
			// The stone falls onto the pillow with the bottle on it.
			g.Do("click RoomRight");
			g.Do(PutPillow);
			g.Do(Pull);
			g.Do(Pull);
			Failed(g);
			// An unbroken stone used on the bottle.
			g.Do("click RoomRight", "click Ishi/MainObject", "wait 1", "click DetailClose", "wait 1", "click Binn/MainObject", "wait 1",
				"press Ishi/ListObject", "moveto InnerBG", "release", "wait 1.5");
			Failed(g);
		}
	}
}
