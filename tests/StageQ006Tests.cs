using Xunit;

/// <summary>
/// Stage 5 (Q006) solved from its start with the hint after each step (22 until the
/// ghost is photographed with the X in place, then 23), and its fail path: the photo taken before
/// the X is in place.
/// </summary>
public class StageQ006Tests
{
	static readonly string[] Photo = { "click RoomRight", "click Camera/MainObject", "wait 1", "click DetailClose", "wait 1",
		"click RoomLeft", "press Camera/ListObject", "moveto Obake/MainObject", "release", "wait 2" };

	[Fact]
	public void Stage5SolvedWithHintAfterEachStep()
	{
		using (GameRun g = new GameRun(GameRun.Save(4))) {
			g.Do("click StartButton", "wait 2");
			GameParentScene game = GameRun.Find<GameParentScene>();
			Assert.Equal(22, game.GetHelpNo());
			// Dropped short of its mark, the X goes back; on the mark it stays.
			g.Do("press BatuPiece", "move 100 100", "release");
			Assert.False(GameRun.Find<Q006_Batu>().IsSuccess());
			g.Do("press BatuPiece", "moveto BatuMark", "release");
			Assert.True(GameRun.Find<Q006_Batu>().IsSuccess());
			Assert.Equal(22, game.GetHelpNo());
			g.Do(Photo);
			Assert.Equal(23, game.GetHelpNo());
			Assert.Contains("itemlist: Slot1=Obake", g.Do("show"));
			g.Do("click DetailClose", "wait 1", "click RoomLeft", "click Door/MainObject", "wait 1", "click Up1", "click Up2", "click Up2", "click Down3", "click Down3", "click Down3", "click Down3", "click Up4", "click Up4", "wait 1");
			Assert.Contains("button NextButton", g.Do("show"));
		}
	}

	[Fact]
	public void Stage5FailsWhenThePhotoComesBeforeTheX()
	{
		using (GameRun g = new GameRun(GameRun.Save(4))) {
			g.Do("click StartButton", "wait 2");
			g.Do(Photo);
			Assert.Equal(22, GameRun.Find<GameParentScene>().GetHelpNo());
			Assert.DoesNotContain("Camera", g.Do("show"));
			Assert.Contains("button RetryButton", g.Do("click DetailClose", "wait 2.5", "show"));
		}
	}
}
