/*
 * Loads a Resources text asset asynchronously and reads it as a JSON table. The first row holds
 * the column keys, and each further row starts with an id followed by values in the same column
 * order. IsReadEnd must be polled until it returns true; before that, or when parsing fails, the
 * getters return an empty string or null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

//
// ファイルは、配列状態で保持しています
// json（配列状態で保存）読み込みクラス
// 
public class AliJsonFile
{
	private bool m_end;
	private IList m_data;
	private ResourceRequest m_request;

	public AliJsonFile( string fileName )
	{
		m_end = false;
		m_request = Resources.LoadAsync( fileName );
	}

	//----------------------------
	public bool IsReadEnd()
	{
		if ( m_end == false )
		{
			if ( m_request.isDone )
			{
				try
				{
					TextAsset data = (TextAsset)m_request.asset;
					string str = data.text;
					// A parse or cast failure still finishes the read, with m_data left null.
					m_data = Json.Deserialize( str ) as IList;
				}
				catch ( System.Exception )
				{
					m_data = null;
				}
				m_end = true;
			}
		}
		return( m_end );
	}

	//----------------------------
	public string GetDataOne( string key, string id )
	{
		if ( m_data != null )
		{
			IList object_array = (IList)m_data[0];
			// Column 0 of the header is skipped because column 0 of each row holds the id; e.g.
			// header [x,name,hp] and row [a01,Slime,5] make GetDataOne("hp","a01") return "5".
			for ( int i = 1; i < object_array.Count; i++ )
			{
				string key_one = (string)object_array[i];
				if ( key_one == key )
				{
					for ( int _id = 1; _id < m_data.Count; _id++ )
					{
						object_array = (IList)m_data[_id];
						if ( (string)object_array[0] == id )
						{
							return( (string)object_array[i] );
						}
					}
					// A known key with an unknown id stops the search and returns an empty string,
					// just as an unknown key does.
					break;
				}
			}
		}
		return( string.Empty );
	}

	//----------------------------
	public string[] GetKeyArray()
	{
		if ( m_data != null )
		{
			IList object_array = (IList)m_data[0];
			string[] idList = new string[ object_array.Count - 1 ];
			for ( int i = 1; i < object_array.Count; i++ )
			{
				idList[ i - 1 ] = (string)object_array[i];
			}
			return( idList );
		}
		return( null );
	}

	//----------------------------
	public string[] GetIdArray()
	{
		if ( m_data != null )
		{
			string[] idList = new string[ m_data.Count - 1 ];
			for ( int i = 1; i < m_data.Count; i++ )
			{
				IList object_array = (IList)m_data[i];
				idList[ i - 1 ] = (string)object_array[0];
			}
			return( idList );
		}
		return( null );
	}

	//----------------------------
	public string[] GetDataArray( string key )
	{
		if ( m_data != null )
		{
			IList object_array = (IList)m_data[0];
			for ( int i = 1; i < object_array.Count; i++ )
			{
				string key_one = (string)object_array[i];
				if ( key_one == key )
				{
					string[] idValue = new string[ m_data.Count - 1 ];
					for ( int _id = 1; _id < m_data.Count; _id++ )
					{
						object_array = (IList)m_data[_id];
						idValue[ _id - 1 ] = (string)object_array[i];
					}
					return( idValue );
				}
			}
		}
		return( null );
	}
}
