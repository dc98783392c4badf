/*
 * Checks SaveData's byte record and the GlobalData rules around it without starting the game. It
 * covers reading back each record version, the daily point and hint rules, the flag bit positions,
 * and that a failed write still reports its end.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void RecordsOfEachVersionReadBackAndShortOnesAreRefused()
	{
		SaveData data = new SaveData { clearStage = 3, helpPoint = -2, helpDayPoint = 1, helpDay = 20000, bgm = false, fps = 2 };
		data.helpFlag[9] = 0x80;
		data.answerFlag[1] = 0x01;
		byte[] bin = SaveData.SaveDataToByte( data );
		Assert.Equal( 35, bin.Length );

		SaveData back = SaveData.SaveDataFromByte( bin );
		Assert.Equal( new object[] { 3, -2, 1, 20000, false, true, 2 },
			new object[] { back.clearStage, back.helpPoint, back.helpDayPoint, back.helpDay, back.bgm, back.se, back.fps } );
		Assert.Equal( data.helpFlag, back.helpFlag );
		Assert.Equal( data.answerFlag, back.answerFlag );

		// 1001: no answer flags; older: no fps byte either. Both keep the defaults.
		byte[] v1001 = bin[..33];
		SaveData.SetByteFromInt( v1001, 1001 );
		back = SaveData.SaveDataFromByte( v1001 );
		Assert.Equal( 2, back.fps );
		Assert.Equal( new byte[2], back.answerFlag );
		byte[] v1000 = bin[..32];
		SaveData.SetByteFromInt( v1000, 1000 );
		back = SaveData.SaveDataFromByte( v1000 );
		Assert.Equal( 1, back.fps );
		Assert.Equal( 3, back.clearStage );

		// Each version needs its exact length: 31 bytes is too short for any, 34 fits none, and a
		// 1001 record must be 33.
		Assert.Null( SaveData.SaveDataFromByte( bin[..31] ) );
		Assert.Null( SaveData.SaveDataFromByte( bin[..34] ) );
		Assert.Null( SaveData.SaveDataFromByte( v1001[..32] ) );
	}

	[Fact]
	public void PointsFlagsAndProgressFollowTheirRules()
	{
		GlobalData.SetSaveData( new SaveData { helpPoint = 1 } );
		GlobalData.CheckHelpDayPoint( 0 );
		GlobalData.CheckHelpDayPoint( 20000 );
		GlobalData.CheckHelpDayPoint( 20000 );
		// Day 0 equals the default helpDay, so nothing is granted. Day 20000 adds the daily point
		// once: 1 + 1 = 2.
		Assert.Equal( 2, GlobalData.GetHelpPoint() );
		GlobalData.SubHelpPoint();
		GlobalData.SubHelpPoint();
		GlobalData.SubHelpPoint();
		// The daily point goes first, then helpPoint falls 1, 0, −1.
		Assert.Equal( -1, GlobalData.GetHelpPoint() );
		GlobalData.CheckHelpDayPoint( 20001 );
		// A new day gives the daily point back: −1 + 1 = 0.
		Assert.Equal( 0, GlobalData.GetHelpPoint() );

		GlobalData.SetHelpFlag( 13 );
		GlobalData.SetAnswerFlag( 9 );
		byte[] bin = GlobalData.GetSaveBin();
		// Flag 13 is at byte 20 + 13/8 = 21, bit 13 % 8 = 5, so 0x20. Answer flag 9 is bit 1 of
		// byte 33 + 1.
		Assert.Equal( 0x20, bin[20 + 1] );
		Assert.Equal( 0x02, bin[33 + 1] );
		Assert.True( GlobalData.IsHelpFlag( 13 ) && !GlobalData.IsHelpFlag( 12 ) && GlobalData.IsAnswerFlag( 9 ) );

		GlobalData.SetClearStage( 4 );
		GlobalData.SetClearStage( 2 );
		// The clear stage only rises.
		Assert.Equal( 4, GlobalData.GetClearStage() );
		// Puts back a fresh save so this static state does not carry into other tests.
		GlobalData.SetSaveData( new SaveData() );
	}

	[Fact]
	public void AFailedWriteStillEnds()
	{
		string dir = Path.Combine( Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString( "N" ) );
		// save.bin is a folder, so the write throws.
		Directory.CreateDirectory( Path.Combine( dir, "save.bin" ) );
		Environment.SetEnvironmentVariable( "UNITY_PERSISTENT_DATA_PATH", dir );
		AliFile file = new AliFile();
		file.SaveFileData( "save.bin", GlobalData.GetSaveBin() );
		for ( int i = 0; i < 100 && !file.IsEnd(); i++ ) {
			Thread.Sleep( 10 );
		}
		Assert.True( file.IsEnd() );
		Directory.Delete( dir, true );
	}
}
