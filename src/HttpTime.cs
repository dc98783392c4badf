/*
 * Fetches a day count from a time server; Update polls the request started by HttpRequest and
 * hands the count to GlobalData.CheckHelpDayPoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class HttpTime : AliHttp
{
	/// <summary>
	/// True while idle, so each response is handled once.
	/// </summary>
	private bool m_endFlag = true;

	public HttpTime()
	{
	}

	public void HttpRequest(bool debug) {
		string url;
		if( debug == false ) {
			url = HTTP_SERVER_URL;
		} else {
			url = HTTP_DEBUG_SERVER_URL;
		}
		m_endFlag = false;
		HttpRequest( url + "GAME/TIME/GetTime.php", new WWWForm(), true, false );
	}

	private void Update() {

		if( m_endFlag == true ) {
			return;
		}

		if( IsEnd() ) {
			m_endFlag = true;

			// 成功した場合
			if( GetErrorNo() == ALI_RESULT_ERROR_NO.RESULT_ERROR_NO_NON ) {
				Dictionary<string, System.Object> date = GetResultData() as Dictionary<string, System.Object>;
				if( date == null ) {
					return;
				}
				if( date.ContainsKey("DayCount") == false ) {
					return;
				}
				// The parsed number arrives boxed as long and is unboxed before it is narrowed to
				// int.
				int count = (int)(long)date["DayCount"];
				GlobalData.CheckHelpDayPoint( count );
			}
		}
	}
}
