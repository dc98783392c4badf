/*
 * Keeps the game's saved progress and settings in one shared SaveData record, turns that record
 * into a fixed little-endian byte layout and back, and holds the loaded text table. Other code
 * reads and changes the record only through GlobalData's accessors. GetSaveBin serialises the
 * record and SetSaveData swaps in a loaded one. Init must run before IsLoad, and the text lookups
 * return empty strings until IsLoad has returned true.
 */
using System.Collections.Generic;

[System.Serializable]
public class SaveData
{
	public int version = 1002;
	public int clearStage;
	public int helpPoint;
	public int helpDayPoint;
	public int helpDay;
	public byte[] helpFlag = new byte[10];
	public byte[] answerFlag = new byte[2];
	public bool bgm = true;
	public bool se = true;
	public int fps = 1;

	public SaveData()
	{
	}
	/// <summary>
	/// Writes set as four bytes, least significant first, starting at bin_no; 1002 (0x3EA) becomes
	/// EA 03 00 00.
	/// </summary>
	public static void SetByteFromInt( byte[] bin, int set, int bin_no = 0 )
	{
		for( int i = 0; i < 4; i++ ){
			bin[bin_no + i] = (byte)( ( set >> (i*8) ) & 0xff );
		}
	}
	/// <summary>
	/// Inverse of SetByteFromInt; the top byte shifted by 24 lands in the sign bit, so negative
	/// values round-trip.
	/// </summary>
	public static int GetByteToInt( byte[] bin, int bin_no = 0 )
	{
		int set = 0;
		for( int i = 0; i < 4; i++ ){
			set |= bin[bin_no + i] << (i*8);
		}
		return set;
	}
	/// <summary>
	/// 35 bytes: five ints, ten help-flag bytes, the bgm, se and fps bytes, then two answer-flag
	/// bytes, in the order SaveDataToByte writes them.
	/// </summary>
	public static int SaveDataByteSize() {
		return 4 + 4 + 4 + 4 + 4 + 10 + 1 + 1 + 1 + 2;
	}
	public static int SaveDataVer1001ByteSize() {
		return 4 + 4 + 4 + 4 + 4 + 10 + 1 + 1 + 1;
	}
	/// <summary>
	/// Offsets: ints at 0, 4, 8, 12 and 16, help flags 20 to 29, bgm 30, se 31, fps 32, answer
	/// flags 33 and 34.
	/// </summary>
	public static byte[] SaveDataToByte( SaveData data ) {
		byte[] bin = new byte[ SaveDataByteSize() ];

		int cnt = 0;
		// Ver
		SetByteFromInt( bin, data.version, 0 );
		cnt += 4;
		// ClearStage
		SetByteFromInt( bin, data.clearStage, cnt );
		cnt += 4;
		// HelpPoint
		SetByteFromInt( bin, data.helpPoint, cnt );
		cnt += 4;
		// HelpDayPoint
		SetByteFromInt( bin, data.helpDayPoint, cnt );
		cnt += 4;
		// HelpDay
		SetByteFromInt( bin, data.helpDay, cnt );
		cnt += 4;
		// HelpFlag
		for( int i = 0; i < data.helpFlag.Length; i++ ) {
			bin[cnt + i] = data.helpFlag[i];
		}
		cnt += data.helpFlag.Length;
		// bgm
		if( data.bgm == true ) {
			bin[cnt] = 1;
		} else {
			bin[cnt] = 0;
		}
		cnt++;
		// se
		if( data.se == true ) {
			bin[cnt] = 1;
		} else {
			bin[cnt] = 0;
		}
		cnt++;
		// fps
		bin[cnt] = (byte)data.fps;
		cnt++;
		// AnswerFlag
		for( int i = 0; i < data.answerFlag.Length; i++ ) {
			bin[cnt + i] = data.answerFlag[i];
		}
		cnt += data.answerFlag.Length;

		return bin;
	}
	/// <summary>
	/// Returns null if the buffer is too short for its version. Fields missing from a shorter
	/// buffer keep their defaults, and the version read is not copied, so the result always reports
	/// 1002.
	/// </summary>
	public static SaveData SaveDataFromByte( byte[] bin ) {
		// 最初のVerですら短い場合はダメ
		if( bin.Length < SaveDataVer1001ByteSize() - 1 ) {
			return null;
		}

		int cnt = 0;

		// Ver
		int ver = GetByteToInt( bin, 0 );
		cnt += 4;

		// バージョン1.1と1.2の長さ以外はダメ
		if( ver == 1001 && bin.Length < SaveDataVer1001ByteSize() ) {
			return null;
		}
		if( ver == 1002 && bin.Length < SaveDataByteSize() ) {
			return null;
		}


		SaveData data = new SaveData();

		// ClearStage
		data.clearStage = GetByteToInt( bin, cnt );
		cnt += 4;
		// HelpPoint
		data.helpPoint = GetByteToInt( bin, cnt );
		cnt += 4;
		// HelpDayPoint
		data.helpDayPoint = GetByteToInt( bin, cnt );
		cnt += 4;
		// HelpDay
		data.helpDay = GetByteToInt( bin, cnt );
		cnt += 4;
		// HelpFlag
		for( int i = 0; i < data.helpFlag.Length; i++ ) {
			data.helpFlag[i] = bin[cnt + i];
		}
		cnt += data.helpFlag.Length;
		// bgm
		if( bin[cnt] != 0 ) {
			data.bgm = true;
		} else {
			data.bgm = false;
		}
		cnt++;
		// se
		if( bin[cnt] != 0 ) {
			data.se = true;
		} else {
			data.se = false;
		}
		cnt++;
		// Optional tail: a 32-byte buffer stops after se, 33 bytes add fps, and 35 bytes add the
		// answer flags.
		if( bin.Length >= SaveDataVer1001ByteSize() ) {
			// fps
			data.fps = bin[cnt];
			cnt++;
			if( bin.Length >= SaveDataByteSize() ) {
				// AnswerFlag
				for( int i = 0; i < data.answerFlag.Length; i++ ) {
					data.answerFlag[i] = bin[cnt + i];
				}
				cnt += data.answerFlag.Length;
			}
		}

		return data;
	}
}

public static class GlobalData
{
	private static SaveData		g_saveData = new SaveData();
	private static bool g_titleFirst = true;

	private static int g_stage = 0;

	public static byte[] GetSaveBin() {
		return SaveData.SaveDataToByte( g_saveData );
	}
	public static void SetSaveData( SaveData data ) {
		g_saveData = data;
	}
	/// <summary>
	/// Keeps the highest value: with 5 stored, 3 changes nothing and 7 replaces it.
	/// </summary>
	public static void SetClearStage( int stage ) {
		if( g_saveData.clearStage < stage ) {
			g_saveData.clearStage = stage;
		}
	}
	public static int GetClearStage() {
		return g_saveData.clearStage;
	}

	public static void SetBGM( bool bgm ) {
		g_saveData.bgm = bgm;
	}
	public static bool GetBGM() {
		return g_saveData.bgm;
	}

	public static void SetSE( bool se ) {
		g_saveData.se = se;
	}
	public static bool GetSE() {
		return g_saveData.se;
	}

	public static void SetFps( int fps ) {
		g_saveData.fps = fps;
	}
	public static int GetFps() {
		return g_saveData.fps;
	}

	public static int GetHelpPoint() {
		return g_saveData.helpPoint + g_saveData.helpDayPoint;
	}
	public static void AddHelpPoint() {
		g_saveData.helpPoint++;
	}
	/// <summary>
	/// Grants one daily point per new non-zero day: with helpDay 100, a call with 101 stores it and
	/// adds a point; repeating 101 or passing 0 adds nothing.
	/// </summary>
	public static void CheckHelpDayPoint( int num ) {
		if( g_saveData.helpDay != num && num != 0 ) {
			g_saveData.helpDay = num;
			g_saveData.helpDayPoint++;
		}
	}
	/// <summary>
	/// Daily points are spent before earned ones.
	/// </summary>
	public static void SubHelpPoint() {
		if( g_saveData.helpDayPoint > 0 ) {
			g_saveData.helpDayPoint--;
		} else {
			g_saveData.helpPoint--;
		}
	}
	/// <summary>
	/// Flag no is bit no % 8 of byte no / 8, so no 13 is byte 1, bit 5; the ten bytes hold flags 0
	/// to 79.
	/// </summary>
	public static void SetHelpFlag( int no ) {
		g_saveData.helpFlag[no / 8] |= (byte)(1 << (no % 8));
	}
	public static bool IsHelpFlag( int no) {
		return (g_saveData.helpFlag[no / 8] & (byte)(1 << (no % 8))) != 0;
	}

	/// <summary>
	/// Same layout over two bytes, so flags 0 to 15.
	/// </summary>
	public static void SetAnswerFlag( int no ) {
		g_saveData.answerFlag[no / 8] |= (byte)(1 << (no % 8));
	}
	public static bool IsAnswerFlag( int no) {
		return (g_saveData.answerFlag[no / 8] & (byte)(1 << (no % 8))) != 0;
	}

	public static void SetStage( int stage ) {
		g_stage = stage;
	}
	public static int GetStage() {
		return g_stage;
	}

	public static void SetTitleFirst() {
		g_titleFirst = false;
	}
	public static bool IsTitleFirst() {
		return g_titleFirst;
	}

	////////////////////////////
	// 文章データ
	////////////////////////////
	private class StringData
	{
		public StringData( object _id, string _data )
		{
			id = _id;
			data = _data;
		}
		public object id;
		public string data;
	}
	private static AliJsonFile g_stringDataFile = null;
	private static List<StringData> g_helpStringData = new List<StringData>();
	private static List<StringData> g_stringData = new List<StringData>();

	public static void Init()
	{
		g_stringDataFile = new AliJsonFile( "string" );
	}

	/// <summary>
	/// Polled until true. When the file read completes, IDs and the current language's texts are
	/// paired by index and split into help and general lists, and the file handle is dropped. After
	/// that, a non-empty general list alone gives true.
	/// </summary>
	public static bool IsLoad()
	{
		if( g_stringData.Count <= 0 ) {
			if( g_stringDataFile == null ) {
				return false;
			}
			if( g_stringDataFile.IsReadEnd() ) {
				// ID
				string[] idArray = g_stringDataFile.GetIdArray();

				// DATA
				string language = AliLanguage.GetLanguageName();
				string[] dataArray = g_stringDataFile.GetDataArray( language );
				g_stringDataFile = null;

				for( int i = 0; i < idArray.Length; i++ ) {
					// ST_HELP012 is stored under the number 12, taken from the three characters
					// after the seven-character prefix.
					if( idArray[i].IndexOf("ST_HELP") == 0 ) {
						// ヘルプデータ
						g_helpStringData.Add( new StringData( int.Parse(idArray[i].Substring(7,3)), dataArray[i] ) );
					} else {
						g_stringData.Add( new StringData( idArray[i], dataArray[i] ) );
					}
				}
			} else {
				return false;
			}
		}
		return true;
	}

	//　文字列を取得
	public static string GetStringData( string id )
	{
		for( int i = 0; i < g_stringData.Count; i++ ) {
			if( (string)g_stringData[i].id == id ) {
				return g_stringData[i].data;
			}
		}
		return string.Empty;
	}

	public static string GetHelpStringData( int id ) {
		for( int i = 0; i < g_helpStringData.Count; i++ ) {
			if( (int)g_helpStringData[i].id == id ) {
				return g_helpStringData[i].data;
			}
		}
		return string.Empty;
	}
}
