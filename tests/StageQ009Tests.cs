using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Stage 8 (Q009) solved from its start, its hint number checked after each step: three
/// blades on the fan clear the fog, the wiped mirror shows the blue fan, the plane stops the fan,
/// the blue fan turns, the door opens.
/// </summary>
public class StageQ009Tests
{
	static string[] Drop(string item, string onto)
	{
		return new string[] { "press " + item + "/ListObject", "moveto " + onto + "/MainObject", "release" };
	}

	[Fact]
	public void Stage8SolvedWithHintAfterEachStep()
	{
		using (GameRun g = new GameRun(GameRun.Save(7))) {
			g.Do("click StartButton", "wait 2");
			GameParentScene game = GameRun.Find<GameParentScene>();
			Assert.Equal(30, game.GetHelpNo());
			// A blade from the muscleman (after his animation) and both off the plane: one swiped, one tapped.
			g.Do("click Macho/MainObject", "wait 1.5", "click RoomLeft", "click Plane/MainObject", "wait 1",
				"press WingLeft", "move 30 0", "release", "click WingRight", "click DetailClose", "wait 1", "click RoomLeft", "click RoomLeft");
			Assert.Contains("itemlist: Slot1=BladeMacho Slot2=Plane Slot3=BladeLeft Slot4=BladeRight", g.Do("show"));
			g.Do(Drop("BladeLeft", "Fan"));
			g.Do(Drop("BladeRight", "Fan"));
			g.Do("press Mirror", "release");
			Assert.Equal(30, game.GetHelpNo());
			g.Do(Drop("BladeMacho", "Fan"));
			Assert.Equal(31, game.GetHelpNo());
			g.Do("press Mirror", "move 20 0", "move 0 -20", "release");
			Texture2D glass = (Texture2D)Host.Find("Mirror").GetComponent<Image>().mainTexture;
			Assert.Equal(0f, glass.GetPixels()[80 * 160 + 100].a);
			Assert.Equal(35, game.GetHelpNo());
			g.Do("click RoomRight", "click BlueFan/MainObject");
			Assert.Equal(32, game.GetHelpNo());
			g.Do("click RoomLeft");
			g.Do(Drop("Plane", "Fan"));
			Assert.Equal(33, game.GetHelpNo());
			g.Do("click RoomRight", "click BlueFan/MainObject", "wait 1");
			Transform blades = Host.Find("BlueFanBlades").transform;
			float z = blades.rotation.z;
			g.Do("press BlueFanBlades", "move 50 0", "move 0 -50", "release");
			Assert.NotEqual(z, blades.rotation.z);
			g.Do("click DetailClose", "wait 1", "click RoomLeft", "click RoomLeft", "click Door/MainObject", "wait 1",
				"click Up1", "click Down2", "click Up3", "click Up3", "click Up3", "click Up3", "click Up3", "click Down4", "click Down4");
			Assert.Contains("button NextButton", g.Do("wait 1", "show"));
		}
	}
}
