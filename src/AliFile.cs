/*
 * Reads or writes a whole file under Application.persistentDataPath on a background thread; the
 * caller polls IsEnd, then takes the bytes from GetData. Both directions share m_pass, m_data and
 * m_end, so each instance runs one request at a time.
 */
using System.Threading;

public class AliFile
{
	private Thread m_thread;
	private byte[] m_data;
	private string m_pass;
	private bool m_end;

	//--------------------------
	// データの書き込み
	//--------------------------
	public void SaveFileData( string fileName, byte[] data )
	{
		string readPath = UnityEngine.Application.persistentDataPath;
		m_data = data;
		m_pass = readPath + "/" + fileName;
		// Cleared before the thread starts, so IsEnd cannot report a previous request as done.
		m_end = false;
		m_thread = new Thread( FileWrite );
		m_thread.Start();
	}

	//--------------------------
	// データの読み込み
	//--------------------------
	public void LoadFileData( string fileName )
	{
		string readPath = UnityEngine.Application.persistentDataPath;
		m_pass = readPath + "/" + fileName;
		m_end = false;
		m_thread = new Thread( FileRead );
		m_thread.Start();
	}

	//--------------------------
	// 終了チェック
	//--------------------------
	public bool IsEnd()
	{
		return( m_end );
	}

	//--------------------------
	// データを取得
	//--------------------------
	public byte[] GetData()
	{
		return( m_data );
	}

	//--------------------------
	// 書き込み処理
	//--------------------------
	private void FileWrite()
	{
		try
		{
			System.IO.File.WriteAllBytes( m_pass, m_data );
		}
		catch ( System.Exception )
		{
			// A failed write still ends, so IsEnd turns true.
		}
		m_end = true;
	}

	//--------------------------
	// 読み込み処理
	//--------------------------
	private void FileRead()
	{
		try
		{
			m_data = System.IO.File.ReadAllBytes( m_pass );
		}
		catch ( System.Exception )
		{
			// A missing or unreadable file still ends the request, and GetData then returns null.
			m_data = null;
		}
		m_end = true;
	}
}
