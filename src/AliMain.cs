/*
 * Static helpers for bit flags packed into int or byte arrays, little-endian integers in byte
 * buffers, and fixed-width number strings.
 */
using UnityEngine;

public class AliMain
{
	//関数
	public static bool GetBitArray(int[] arrayData, int no )
	{
		// Bit no sits in element no / 32 at position no % 32, e.g. no = 37 reads bit 5 of
		// arrayData[1]; the byte versions use 8 in place of 32.
		if ( ( arrayData[ no / 32 ] >> ( no % 32 ) & 1 ) == 1 )
		{
			return( true );
		}
		return( false );
	}
	//------------------------
	public static bool GetBitArray(byte[] arrayData, int no )
	{
		if ( ( arrayData[ no / 8 ] >> ( no % 8 ) & 1 ) == 1 )
		{
			return( true );
		}
		return( false );
	}
	//------------------------
	public static void SetBitArray(int[] arrayData, int no )
	{
		arrayData[ no / 32 ] |= ( 1 << ( no % 32 ) );
	}
	//------------------------
	public static void SetBitArray(byte[] arrayData, int no )
	{
		arrayData[ no / 8 ] |= (byte)( 1 << ( no % 8 ) );
	}
	//------------------------
	public static void UnsetBitArray(int[] arrayData, int no )
	{
		arrayData[ no / 32 ] &= ~( 1 << ( no % 32 ) );
	}
	//------------------------
	public static void UnsetBitArray(byte[] arrayData, int no )
	{
		arrayData[ no / 8 ] &= (byte)~( 1 << ( no % 8 ) );
	}
	//---------------------
	// binに、4バイト分入れる
	public static void SetByteFromInt( byte[] bin, int set, int bin_no = 0 )
	{
		for ( int i = 0; i < 4; i++ )
		{
			// Writes the low byte first: 0x12345678 becomes 78 56 34 12 from bin_no onward, and
			// GetByteToInt reverses this.
			bin[bin_no + i] = (byte)( ( set >> ( i * 8 ) ) & 255 );
		}
	}
	//---------------------
	// ４バイト分から数値
	public static int GetByteToInt( byte[] bin, int bin_no = 0 )
	{
		int sta = 0;
		for ( int i = 0; i < 4; i++ )
		{
			sta |= bin[ bin_no + i ] << ( i * 8 );
		}
		return( sta );
	}
	//---------------------
	// ３バイト分から数値
	public static int GetByteTo3Byte( byte[] bin, int bin_no = 0 )
	{
		int sta = 0;
		for ( int i = 0; i < 3; i++ )
		{
			// The three-byte and two-byte readers do not sign-extend, so they return 0 to 0xFFFFFF
			// and 0 to 0xFFFF.
			sta |= bin[ bin_no + i ] << ( i * 8 );
		}
		return( sta );
	}

	//---------------------
	// ２バイト分から数値
	public static int GetByteToShort( byte[] bin, int bin_no = 0 )
	{
		int sta = 0;
		for ( int i = 0; i < 2; i++ )
		{
			sta |= bin[ bin_no + i ] << ( i * 8 );
		}
		return( sta );
	}

	//--------------------------
	// 文字列を指定桁数に合わせて作る
	public static string AliNumberString( int num, int zero, int radix = 10 )
	{
		string a = string.Empty;
		int max = 0;

		for ( int i = 0; i < zero; i++ )
		{	// 規定の桁数まで'0'を作る
			a += "0";
			// max grows to radix^zero - 1, the largest value that fits in zero digits.
			max = max * radix + ( radix - 1 );
		}
		if ( num > max )
		{
			num = max;	// 規定より大きい時の対応
		}
		// E.g. num 1234 with zero 3 is clamped to 999, giving "000999", which is cut to its last
		// three characters, "999"; num 7 gives "007". Convert.ToString accepts only radix 2, 8, 10
		// or 16.
		a += System.Convert.ToString( num, radix );
		// 画像枠より大きい部分をカット
		return( a.Substring( a.Length - zero, zero ) );
	}
}
