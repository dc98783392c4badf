using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Boot with no save (defaults, straight to the title) and with an unreadable save (the
/// notice, a tap, a fresh 35-byte save).
/// </summary>
public class BootTests
{
	[Fact]
	public void NoSaveGoesToTitleAndUnreadableSaveIsReplacedAfterTheNotice()
	{
		using (GameRun g = new GameRun()) {
			Assert.Equal("TitleScene", Engine.SceneName);
			Assert.False(File.Exists(g.SavePath));
			Assert.Equal(2, QualitySettings.vSyncCount);
		}
		using (GameRun g = new GameRun(new byte[] { 1, 2, 3 })) {
			Assert.Contains("text WindowText: " + GlobalData.GetStringData("ST_BOOT001"), g.Do("show"));
			Assert.Equal("BootScene", Engine.SceneName);
			Assert.Contains("scene TitleScene", g.Do("tap", "wait 1"));
			Assert.Equal(SaveData.SaveDataToByte(new SaveData()), File.ReadAllBytes(g.SavePath));
			Assert.Equal(35, new FileInfo(g.SavePath).Length);
		}
	}
}
