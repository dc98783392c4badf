using Xunit;

/// <summary>
/// Stage 10 (Q008) solved from its start, its hint number checked after each step: the
/// teaser to the cat, the food on the plate and the label read, the plate to the man, the door.
/// The last clear brings the rating prompt; Yes opens the store page; after either answer
/// the result's Title button returns to the title.
/// </summary>
public class StageQ008Tests
{
	static readonly string[] Cat = { "click RoomRight", "click Jarashi/MainObject", "wait 1",
		"click DetailClose", "wait 1", "press Jarashi/ListObject", "moveto Cat/MainObject", "release", "wait 1.5" };
	static readonly string[] Food = { "click RoomLeft", "click RoomLeft", "click Sara/MainObject", "wait 1", "click DetailClose", "wait 1",
		"click CatFood/MainObject", "wait 1", "click DetailClose", "wait 1", "click Sara/ListObject", "wait 1",
		"press CatFood/ListObject", "moveto InnerBG", "release", "wait 1", "click CatFood/ListObject", "wait 0.5", "click CatFoodTurn" };
	static readonly string[] Macho = { "click DetailClose", "wait 1", "click RoomLeft", "press Sara/ListObject", "moveto Macho/MainObject", "release", "wait 4" };
	static readonly string[] Door = { "click RoomRight", "click RoomRight", "click Door/MainObject", "wait 1", "click Up1", "click Up1",
		"click Up2", "click Up2", "click Up2", "click Up3", "click Up3", "click Up3",
		"click Up4", "click Up4", "click Up4", "click Up4", "click Up4", "click Up4", "wait 3" };

	[Fact]
	public void Stage10SolvedWithHintAfterEachStep()
	{
		using (GameRun g = new GameRun(GameRun.Save(9))) {
			g.Do("click StartButton", "wait 2");
			GameParentScene game = GameRun.Find<GameParentScene>();
			Assert.Equal(26, game.GetHelpNo());
			g.Do(Cat);
			Assert.Equal(27, game.GetHelpNo());
			g.Do(Food);
			Assert.Equal(28, game.GetHelpNo());
			g.Do(Macho);
			Assert.Equal(29, game.GetHelpNo());
			g.Do(Door);
			string s = g.Do("show");
			Assert.Contains("text Digit4: 6", s);
			Assert.Contains("button TitleButton", s);
			Assert.Contains("button Button2_0", s);
		}
	}

	[Fact]
	public void LastClearAsksForRatingThenResultStillWorks()
	{
		foreach (string answer in new string[] { "Button2_0", "Button2_1" }) {
			using (GameRun g = new GameRun(GameRun.Save(9))) {
				g.Do("click StartButton", "wait 2");
				g.Do(Cat);
				g.Do(Food);
				g.Do(Macho);
				g.Do(Door);
				Assert.Contains("text WindowText: " + GlobalData.GetStringData("ST_GAME001"), g.Do("show"));
				string s = g.Do("click " + answer, "wait 1");
				Assert.Equal(answer == "Button2_0", s.Contains("OpenURL https://play.google.com/store/apps/details?id="));
				string result = g.Do("show");
				Assert.DoesNotContain("Button2_0", result);
				Assert.DoesNotContain("NextButton", result);
				Assert.Contains("scene TitleScene", g.Do("click TitleButton", "wait 2"));
				Assert.Equal(10, g.Saved.clearStage);
			}
		}
	}
}
