/*
 * Drives the game through GameRun command lines and checks three things: the printed screen, the
 * bytes of the save file and, through F, private fields of the scene's objects. Each test starts a
 * fresh run, and Save builds the starting record. Before g.Saved is read, a short wait gives the
 * save time to land.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu's settings (BGM, SE, frame rate, info pages, review), saved on close only when
/// changed. In stage 1, a hint or the answer bought with a point after a confirm
/// (daily points first), shown again without cost; the hint follows the stage state.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Reads a private instance field by reflection. GetField searches only the object's runtime
	/// type, so a private field declared on a base class is not found; a wrong name gives null, and
	/// GetValue then throws.
	/// </summary>
	public static object F(object o, string field)
	{
		return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	static string S(string id)
	{
		return GlobalData.GetStringData(id);
	}

	/// <summary>
	/// A save with stage 1 cleared (the title picks stage 2; left wraps to stage 1) and points.
	/// </summary>
	public static byte[] Save(int point, int dayPoint, int day = 0)
	{
		SaveData d = new SaveData();
		d.clearStage = 1;
		d.helpPoint = point;
		d.helpDayPoint = dayPoint;
		d.helpDay = day;
		return SaveData.SaveDataToByte(d);
	}

	[Fact]
	public void SettingsChangeSoundAndFrameRateAndAreSavedOnlyWhenChanged()
	{
		using (GameRun g = new GameRun()) {
			MainSceneClass main = GameRun.Find<MainSceneClass>();
			AudioSource bgm = (AudioSource)F(main, "m_bgm");
			AudioSource[] se = (AudioSource[])F(main, "m_se");
			string s = g.Do("click MenuButton", "show");
			Assert.Contains("image BGMOn", s);
			Assert.Contains("image SEOn", s);
			Assert.Contains("text FpsValue: " + S("ST_MENU016"), s);
			// These are the labels FpsButton cycles through in click order; the menu opens on
			// ST_MENU016, the last entry.
			string[] labels = { "ST_MENU017", "ST_MENU018", "ST_MENU015", "ST_MENU016" };
			for (int i = 0; i < 4; i++) {
				Assert.Contains("text FpsValue: " + S(labels[i]), g.Do("click FpsButton", "show"));
				// After click i+1 the frame time in sixtieths of a second goes 3, 4, 1, 2. For
				// example, i=0 gives (0+2)%4+1 = 3, and the fourth click returns to 2, the value
				// the menu opened with.
				Assert.Equal((i + 2) % 4 + 1, Time.deltaTime * 60, 3);
			}
			// Round to where it was: closing saves nothing.
			g.Do("click MenuClose", "wait 0.5");
			// The run began with no save, so a missing file shows that closing the menu wrote
			// nothing.
			Assert.False(File.Exists(g.SavePath));

			s = g.Do("click MenuButton", "click BGMButton", "click SEButton", "click FpsButton", "show");
			Assert.Contains("image BGMOff", s);
			Assert.DoesNotContain("BGMOn", s);
			Assert.Contains("image SEOff", s);
			Assert.DoesNotContain("SEOn", s);
			Assert.Equal(0, bgm.volume);
			Assert.All(se, a => Assert.Equal(0, a.volume));
			// One click from the start gives 3/60 s a frame, which matches the fps = 2 expected in
			// the save below.
			Assert.Equal(3f / 60, Time.deltaTime, 4);
			Assert.Contains("text InfoText1: " + S("ST_MENU011"), g.Do("click InfoButton", "show"));
			Assert.Contains("text InfoText4: " + S("ST_MENU019"), g.Do("click InfoNext1", "click InfoNext2", "click InfoNext3", "show"));
			Assert.DoesNotContain("InfoNext", g.Do("click InfoNext4", "show"));
			Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", g.Do("click ReviewButton"));
			g.Do("click MenuClose", "wait 0.5");
			SaveData changed = new SaveData();
			changed.bgm = false;
			changed.se = false;
			changed.fps = 2;
			// The whole record is compared, so the info pages and the review link change nothing
			// saved; only bgm, se and fps differ from a new SaveData.
			Assert.Equal(SaveData.SaveDataToByte(changed), File.ReadAllBytes(g.SavePath));

			Assert.Contains("image BGMOn", g.Do("click MenuButton", "click BGMButton", "show"));
			// Turning BGM back on restores full volume, 1.
			Assert.Equal(1, bgm.volume);
		}
	}

	[Fact]
	public void HintCostsAPointOncePerHintNumber()
	{
		using (GameRun g = new GameRun(Save(1, 1))) {
			string s = g.Do("click StageLeft", "click StartButton", "wait 2", "click MenuButton", "click HelpButton", "wait 1", "show");
			Assert.Contains("text WindowText: " + S("ST_MENU002"), s);
			// Save(1, 1) gives one point and one daily point, so 2 is shown.
			Assert.Contains("text HelpPointNum: 2", s);
			s = g.Do("click Button2_0", "wait 1", "show");
			Assert.Contains("text WindowText: " + GlobalData.GetHelpStringData(1), s);
			Assert.Contains("text HelpPointNum: 1", s);
			g.Do("wait 0.5");
			// The daily point is spent first: helpDayPoint goes from 1 to 0 while helpPoint stays
			// 1.
			Assert.Equal(0, g.Saved.helpDayPoint);
			Assert.Equal(1, g.Saved.helpPoint);
			// Hint n sets bit n of the help flag bytes: hint 1 gives 0b10 = 2, and hint 2 later
			// adds bit 2, giving 6 below.
			Assert.Equal(2, g.Saved.helpFlag[0]);
			// The same hint again: no confirm, no cost.
			s = g.Do("tap", "wait 1", "click HelpButton", "wait 1", "show");
			Assert.Contains("text WindowText: " + GlobalData.GetHelpStringData(1), s);
			Assert.DoesNotContain("Button2_0", s);
			Assert.Contains("text HelpPointNum: 1", s);
			// Stone and bottle picked up: hint 2, which costs again; No costs nothing.
			g.Do("tap", "wait 1", "click MenuClose", "click RoomLeft", "click Ishi/MainObject", "wait 1", "click DetailClose", "wait 1",
				"click RoomLeft", "click Binn/MainObject", "wait 1", "click DetailClose", "wait 1");
			Assert.Equal(2, GameRun.Find<GameParentScene>().GetHelpNo());
			s = g.Do("click MenuButton", "click HelpButton", "wait 1", "show");
			Assert.Contains("text WindowText: " + S("ST_MENU002"), s);
			s = g.Do("click Button2_1", "wait 1", "show");
			Assert.DoesNotContain("WindowText", s);
			Assert.Contains("text HelpPointNum: 1", s);
			s = g.Do("click HelpButton", "wait 1", "click Button2_0", "wait 1", "show");
			Assert.Contains("text WindowText: " + GlobalData.GetHelpStringData(2), s);
			Assert.Contains("text HelpPointNum: 0", s);
			g.Do("wait 0.5");
			Assert.Equal(0, g.Saved.helpPoint);
			Assert.Equal(6, g.Saved.helpFlag[0]);
		}
	}

	[Fact]
	public void AnswerCostsAPointOnceAndShowsTheStageLines()
	{
		using (GameRun g = new GameRun(Save(1, 1))) {
			string s = g.Do("click StageLeft", "click StartButton", "wait 2", "click MenuButton", "click AnswerButton", "wait 1", "show");
			Assert.Contains("text WindowText: " + S("ST_MENU021"), s);
			s = g.Do("click Button2_1", "wait 1", "show");
			Assert.DoesNotContain("AnswerBG", s);
			Assert.Contains("text HelpPointNum: 2", s);
			s = g.Do("click AnswerButton", "wait 1", "click Button2_0", "wait 1", "show");
			for (int i = 1; i <= 4; i++) {
				// Stage 1's answer lines use the ids ST_ANSWER0001_01 to _04.
				Assert.Contains("text AnswerLine" + i + ": " + S("ST_ANSWER0001_0" + i), s);
			}
			Assert.Contains("text HelpPointNum: 1", s);
			g.Do("wait 0.5");
			Assert.Equal(0, g.Saved.helpDayPoint);
			Assert.Equal(1, g.Saved.helpPoint);
			// Stage 1's answer flag is bit 0 of the first answer byte.
			Assert.Equal(1, g.Saved.answerFlag[0]);
			Assert.DoesNotContain("AnswerBG", g.Do("click AnswerBack", "show"));
			s = g.Do("click AnswerButton", "wait 1", "show");
			Assert.Contains("text AnswerLine4: " + S("ST_ANSWER0001_04"), s);
			// An answer seen before is shown straight away, with no confirm and no cost.
			Assert.DoesNotContain("WindowText", s);
			Assert.Contains("text HelpPointNum: 1", s);
		}
	}
}
