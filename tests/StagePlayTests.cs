using Xunit;

/// <summary>
/// Stage play on stage 1 (Q001): rooms, picking up, the item list, the detail window, using an item by
/// dragging it from the list, the digit lock by tap and by hold, success; Retry reloads, Title
/// returns with stage 2 unlocked and saved, Next moves on to the next stage. A retry starts the
/// item list on its first page and closes a detail window that is still opening.
/// </summary>
public class StagePlayTests
{
	static readonly string[] Door = { "click Door/MainObject", "wait 1", "click Up1", "press Down2", "wait 0.55", "release",
		"press Up3", "wait 0.85", "release", "click Up4", "click Up4", "click Up4", "click Up4", "wait 1" };

	[Fact]
	public void PlayStage1ThenRetryTitleAndNext()
	{
		using (GameRun g = new GameRun()) {
			g.Do("click StartButton", "wait 2", "click InfoNext1", "click InfoNext2", "click InfoNext3", "click InfoNext4");
			string s = g.Do("show");
			Assert.Contains("image Room1", s);
			Assert.Contains("button RoomLeft", s);
			Assert.DoesNotContain("RoomBack", s);
			Assert.Contains("button Map/MainObject", g.Do("click RoomRight", "show"));
			s = g.Do("click RoomLeft", "click RoomLeft", "click Ishi/MainObject", "show");
			Assert.Contains("itemlist: Slot1=Ishi", s);
			Assert.Contains("image Ishi/DetailObject", s);
			Assert.DoesNotContain("DetailObject", g.Do("wait 1", "click DetailClose", "wait 1", "show"));
			Assert.Contains("image Ishi/DetailObject", g.Do("click Slot1", "show"));
			// The stone dragged from the list onto the bottle in the room: the bottle turns red.
			g.Do("wait 1", "click DetailClose", "wait 1", "click RoomLeft", "press Slot1", "moveto Binn/MainObject", "release", "wait 2.5");
			Assert.True(GameRun.Find<Q001_Binn>().IsRed());
			s = g.Do("click DetailClose", "wait 1", "click Binn/MainObject", "wait 1", "click DetailClose", "wait 1", "show");
			Assert.Contains("itemlist: Slot1=Binn", s);
			g.Do("click RoomLeft", "press Binn/ListObject", "moveto Map/MainObject", "release", "wait 2.5", "click DetailClose", "wait 1", "click RoomLeft");
			Assert.True(GameRun.Find<Q001_Map>().IsRed());
			g.Do(Door);
			s = g.Do("show");
			Assert.Contains("text Digit2: 8", s);
			Assert.Contains("text Digit3: 5", s);
			Assert.Contains("button NextButton", s);
			// Retry (from the menu) reloads the stage; the clear is recorded and saved.
			g.Do("click MenuButton", "click MenuRetry", "wait 2");
			Assert.Equal(1, g.Saved.clearStage);
			s = g.Do("show");
			Assert.Contains("itemlist:\n", s.Replace("\r", ""));
			Assert.False(GameRun.Find<Q001_Binn>().IsRed());
			g.Do(Door);
			s = g.Do("click TitleButton", "wait 2", "show");
			Assert.Contains("scene TitleScene", s);
			Assert.Contains("text StageNum: 2", s);
			g.Do("click StageRight", "click StartButton", "wait 2");
			g.Do(Door);
			g.Do("click NextButton", "wait 2");
			Assert.Equal(1, GlobalData.GetStage());
			Assert.Null(GameRun.Find<Quiz001>());
		}
	}

	[Fact]
	public void RetryWhileOnTheSecondListPageAndWithTheDetailWindowOpening()
	{
		string[] pen = { "click RoomRight", "click Cup/MainObject", "wait 1", "click CupPen", "wait 1", "click DetailClose", "wait 1" };
		using (GameRun g = new GameRun(GameRun.Save(8))) {
			g.Do("click StartButton", "wait 2");
			g.Do(pen);
			g.Do("click Cup/MainObject", "wait 1", "click CupHasami", "wait 1", "click DetailClose", "wait 1", "click RoomRight");
			g.Do(StageQ003Tests.Take("Mannenn"));
			g.Do("click RoomRight");
			g.Do(StageQ003Tests.Take("Sannkaku"));
			g.Do(StageQ003Tests.Take("Tape"));
			g.Do("click RoomRight", "click RoomRight");
			g.Do(StageQ003Tests.Take("Eraser"));
			Assert.Contains("itemlist: Slot1=Eraser", g.Do("click RightButton", "show"));
			string s = g.Do("click Jougi/MainObject", "click MenuButton", "click MenuRetry", "wait 2", "show");
			Assert.DoesNotContain("DetailWindow", s);
			Assert.DoesNotContain("Loading", s);
			g.Do(pen);
			Assert.Contains("itemlist: Slot1=Pen", g.Do("show"));
		}
	}
}
