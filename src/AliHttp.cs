/*
 * Posts a form from a coroutine on this MonoBehaviour and stores the reply as bytes, plain text or
 * parsed JSON, as chosen by the flags given to HttpRequest. The caller polls IsEnd, then reads
 * GetErrorNo and the result getter that matches the mode. Result fields from earlier requests are
 * not cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class AliHttp : MonoBehaviour
{
	public const string HTTP_SERVER_URL = "https://gameserver.example/";
	public const string HTTP_DEBUG_SERVER_URL = "http://192.168.2.107/";
	public class AliPostData
	{
		public string name;
		public string value;

		public AliPostData( string _name, string _value )
		{
			name = _name;
			value = _value;
		}
	}

	private bool m_isEnd;
	private bool m_isBinary;
	private bool m_isJson;
	private string m_url;
	private WWWForm m_post;
	private byte[] m_result_byte;
	private string m_result_text;
	private object m_result_data;
	private ALI_RESULT_ERROR_NO m_errNo;

	//-------------------------------
	public void HttpRequest( string url, WWWForm postData, bool isJson=true, bool isBinary=false )
	{
		// キャッシュの機能を潰すためにユニークな？時刻を付けてあげましょう★
		System.DateTime date_time = System.DateTime.Now;
		{
			// どうしてもPHPの方でうまく取得できなかったのでGETで取ります。
			if ( url.LastIndexOf( "?" ) >= 0 )
			{
				// Joins with & when the URL already has a query string, so page.php?id=3 becomes
				// page.php?id=3&t= followed by the DateTime.ToBinary value, which makes each
				// request URL different.
				url = url + "&t=" + date_time.ToBinary();
			}else{
				url = url + "?t=" + date_time.ToBinary();
			}
		}
		m_post = postData;
		m_url = url;
		m_isJson = isJson;
		m_isBinary = isBinary;
		m_isEnd = false;
		StartCoroutine( SendHttp() );
	}

	//-------------------------------
	public bool IsEnd()
	{
		return( m_isEnd );
	}

	//-------------------------------
	public byte[] GetResultByte()
	{
		return( m_result_byte );
	}

	//-------------------------------
	public string GetResultText()
	{
		return( m_result_text );
	}

	//-------------------------------
	public object GetResultData()
	{
		return( m_result_data );
	}

	//-------------------------------
	public ALI_RESULT_ERROR_NO GetErrorNo()
	{
		return( m_errNo );
	}

	//-------------------------------
	IEnumerator SendHttp()
	{
		UnityWebRequest request = UnityWebRequest.Post( m_url, m_post );
		yield return request.SendWebRequest();
		// An HTTP error status is reported as RESULT_ERROR_NO_DBERROR and a transport failure as
		// RESULT_ERROR_NO_NETWORK; no result field is written in either case.
		if ( request.isHttpError == true )
		{
			m_errNo = ALI_RESULT_ERROR_NO.RESULT_ERROR_NO_DBERROR;
		}else if ( request.isNetworkError == true )
		{
			m_errNo = ALI_RESULT_ERROR_NO.RESULT_ERROR_NO_NETWORK;
		}else{
			m_errNo = ALI_RESULT_ERROR_NO.RESULT_ERROR_NO_NON;
			if ( m_isBinary )
			{	// バイナリで返す
				m_result_byte = request.downloadHandler.data;
			}else if ( m_isJson )
			{
				try
				{
					m_result_data = MiniJSON.Json.Deserialize( request.downloadHandler.text );
					Dictionary<string, object> result = (Dictionary<string, object> )m_result_data;

					// An ERROR_NO sent by the server replaces the success code; MiniJSON returns
					// integers as long, hence the cast through long.
					if ( result.ContainsKey( "ERROR_NO" ) )
					{
						long errNo = (long)result[ "ERROR_NO" ];
						m_errNo = (ALI_RESULT_ERROR_NO)errNo;
					}
				}
				catch( Exception )
				{
					// Text that is not a JSON object, or an ERROR_NO that is not an integer, lands
					// here.
					m_errNo = ALI_RESULT_ERROR_NO.RESULT_ERROR_NO_DBERROR;
				}
			}else{
				m_result_text = request.downloadHandler.text;
			}
		}
		request.Dispose();
		m_isEnd = true;
	}

	private string EncodeHTMLForm( List<AliHttp.AliPostData> data )
	{
		if ( data == null )
		{
			return( string.Empty );
		}
		string str = string.Empty;
		// Builds URL-escaped name=value pairs joined by &, e.g. (a,1),(b,2) gives a=1&b=2; a null
		// list gives an empty string.
		for ( int i = 0; i < data.Count; i++ )
		{
			if ( str != string.Empty )
			{
				str += "&";
			}
			str += UnityWebRequest.EscapeURL( data[i].name ) + '=' + UnityWebRequest.EscapeURL( data[i].value );
		}
		return( str );
	}
}
