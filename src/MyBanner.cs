using UnityEngine;

/// <summary>
/// The game's own banner: asks the game server for a banner id and shows the banner object once it
/// has loaded.
/// </summary>
public class MyBanner : AliHttp
{
	[SerializeField]
	private GameObject m_banner;
	private bool m_endFlag = true;
	private bool m_show;
	private bool m_success;
	private bool m_stop;

	public void BannerStart( string id, bool show, bool debug ) {
		string url;
		if( debug == false ) {
			url = HTTP_SERVER_URL;
		} else {
			url = HTTP_DEBUG_SERVER_URL;
		}
		WWWForm form = new WWWForm();
		form.AddField( "ID", id );
		m_show = show;
		m_success = false;
		m_stop = false;
		m_endFlag = false;
		HttpRequest( url + "GAME/BANNER/GetBanner.php", form, true, false );
	}

	public bool IsSuccess() {
		return( m_success && m_stop == false );
	}

	public bool IsStop() {
		return( m_stop );
	}

	public void BannerStop() {
		m_endFlag = true;
		m_stop = true;
		m_banner.SetActive( false );
	}

	private void Update() {
		if( m_endFlag == true ) {
			return;
		}
		if( IsEnd() ) {
			m_endFlag = true;
			if( GetErrorNo() == ALI_RESULT_ERROR_NO.RESULT_ERROR_NO_NON ) {
				m_success = true;
				if( m_show ) {
					m_banner.SetActive( true );
				}
			} else {
				m_stop = true;
			}
		}
	}
}
