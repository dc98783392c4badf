using Xunit;

/// <summary>
/// Stage 9 (Q003) solved from its start with the hint after each step (9 to 15); the
/// needle pushed in bent comes back to the item list on retry, and goes in once straightened.
/// </summary>
public class StageQ003Tests
{
	internal static string[] Take(string item)
	{
		return new string[] { "click " + item + "/MainObject", "wait 1", "click DetailClose", "wait 1" };
	}

	static string[] Use(string item, string target)
	{
		return new string[] { "press " + item + "/ListObject", "moveto " + target, "release", "wait 1.5" };
	}

	[Fact]
	public void Stage9SolvedWithHintAfterEachStep()
	{
		using (GameRun g = new GameRun(GameRun.Save(8))) {
			g.Do("click StartButton", "wait 2", "click RoomRight", "click Cup/MainObject", "wait 1", "click CupPen", "wait 1", "click DetailClose", "wait 1");
			g.Do("click Cup/MainObject", "wait 1", "click CupHasami", "wait 1", "click DetailClose", "wait 1", "click RoomRight");
			g.Do(Take("Mannenn"));
			g.Do("click RoomRight");
			g.Do(Take("Sannkaku"));
			g.Do(Take("Tape"));
			GameParentScene game = GameRun.Find<GameParentScene>();
			Assert.Equal(9, game.GetHelpNo());
			// The triangle on the paper, traced with the pen, cut with the scissors.
			g.Do("click RoomRight", "click RoomRight");
			g.Do(Use("Sannkaku", "Paper/MainObject"));
			g.Do(Use("Pen", "InnerBG"));
			g.Do(Use("Hasami", "InnerBG"));
			Assert.Equal(10, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click Sannkaku/ListObject", "wait 1");
			g.Do(Use("Paper", "InnerBG"));
			g.Do(Use("Tape", "InnerBG"));
			Assert.Equal(11, game.GetHelpNo());
			// The remote picked up and its cover slid up.
			g.Do("click DetailClose", "wait 1", "click RoomLeft", "click RoomLeft", "click AC/MainObject", "wait 1", "press ACCover", "move 0 300", "release");
			Assert.Equal(12, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click RoomLeft", "click Clock/MainObject", "wait 1", "click ClockButton");
			g.Do(Use("Mannenn", "InnerBG"));
			g.Do("click ClockNeedle", "wait 0.5");
			Assert.Equal(13, game.GetHelpNo());
			// Pushed in bent: used up, then the retry puts it back in the list.
			g.Do("click AC/ListObject", "click ACUp");
			g.Do(Use("Needle", "InnerBG"));
			Assert.DoesNotContain("=Needle", g.Do("show"));
			Assert.Equal(13, game.GetHelpNo());
			Assert.Contains("itemlist: Slot1=Sannkaku Slot2=AC Slot3=Needle", g.Do("click ACRetry", "show"));
			Assert.Equal(13, game.GetHelpNo());
			g.Do("click NeedleRot", "click NeedleRot", "click NeedleRot", "click AC/ListObject", "click ACUp");
			g.Do(Use("Needle", "InnerBG"));
			Assert.Equal(14, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1");
			g.Do(Use("Sannkaku", "Clock/MainObject"));
			g.Do(Use("AC", "InnerBG"));
			Assert.Equal(15, game.GetHelpNo());
			g.Do("click DetailClose", "wait 1", "click RoomLeft", "click RoomLeft", "click Door/MainObject", "wait 1",
				"click Up1", "click Up1", "click Up2", "click Up2", "click Up2", "click Up2", "click Up2", "click Up3",
				"click Down4", "click Down5", "click Down5", "click Down5", "click Down5", "wait 1");
			Assert.Contains("button NextButton", g.Do("show"));
		}
	}
}
