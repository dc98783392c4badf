/*
 * Runs a banner and a full-screen ad through two frame-driven state machines, with m_amazon (a
 * Java plugin object) and the nend SDK as the two ad sources. Init wires everything up.
 * BannerStart, BannerStop, StartAd and StopAd only set state. Update, which the owner has to call
 * each frame because this is a plain class, does the showing, hiding and polling. The nend
 * callbacks set in Init write back into the same fields, and callers poll IsStopAd and IsAdSuccess
 * to learn how a full-screen ad ended.
 */
using UnityEngine;
using NendUnityPlugin.AD;
using NendUnityPlugin.AD.Video;



public class AdClass
{
	// AndroidJNI
	AndroidJavaObject m_amazon;
	// Nend
	NendAdBanner m_nendBanner;
	NendAdInterstitialVideo m_InterstitialVideoAd;

	// バナーを止めています
	bool m_bannerStop;
	// バナー動作
	int m_bannerMove = 0;
	// インタースティシャル動作
	int m_interMove = 0;

	bool m_FREE = true;
	/// <summary>
	/// True tries m_amazon first and falls back to nend; false tries nend first and falls back to
	/// m_amazon; a failure of the second source ends the ad as unsuccessful.
	/// </summary>
	bool m_amazonFlag = false;
	// デバックログ見れます
	bool m_debug = false;
	bool m_adSuccess = false;
	bool m_nendBannerSuccess = false;
	// 終了ボタン
	GameObject m_endBtn;

	bool m_interStop = true;

	//----------------------------
	public bool IsAdSuccess()
	{
		return( m_adSuccess );
	}

	//----------------------------
	public void Init( bool free, string amazonKey,
					  string NendMovieSpotId, string NendMovieApiKey, string NendFullSpotId, string NendFullApiKey,
					  bool debug, bool amazonFlag )
	{
		m_amazonFlag = amazonFlag;
		m_debug = debug;
		m_FREE = free;

		GameObject g = GameObject.Find( "AdCanvas" );
		m_endBtn = g.transform.Find( "AdEndButton" ).gameObject;
		m_endBtn.SetActive( false );

		// A second Init only refreshes the flags and hides the end button again; the banner
		// hookup, Java object and video ad are made once.
		if ( m_nendBanner != null )
		{
			return;
		}

		m_nendBanner = GameObject.Find( "NendBannerObject" ).GetComponent<NendAdBanner>();
		m_nendBanner.AdFailedToReceive += OnFailToReceiveBannerNendAd;
		m_nendBanner.AdReceived += OnReceiveBannerNendAd;
		m_nendBanner.Hide();

		try
		{
			// Any failure here leaves m_amazon null, and each later use of it checks for null
			// first.
			m_amazon = new AndroidJavaObject( "com.ValtaNor.amazon.amazonlibrary.AmazonPluginMain" );
			if ( m_amazon != null )
			{
				m_amazon.Call( "Init", amazonKey, m_debug );
			}
		}
		catch ( System.Exception )
		{
			m_amazon = null;
		}
		// The video ad is made even when the Java plugin is missing.
		try
		{
			m_InterstitialVideoAd = NendAdInterstitialVideo.NewVideoAd( NendMovieSpotId, NendMovieApiKey );
			// The full-board fallback is added only when a full-board spot id is passed.
			if ( NendFullSpotId != string.Empty )
			{
				m_InterstitialVideoAd.AddFallbackFullboard( NendFullSpotId, NendFullApiKey );
			}
			// When nend went first, a failed load or play hands over to m_amazon (state 100); when
			// nend was the fallback, the ad ends as unsuccessful.
			m_InterstitialVideoAd.AdFailedToLoad += ( NendAdVideo instance, int errorCode ) =>
			{
				if ( m_amazonFlag )
				{
					m_adSuccess = false;
					StopAd();
				}else{
					m_interMove = 100;
				}
			};
			m_InterstitialVideoAd.AdFailedToPlay += ( NendAdVideo instance ) =>
			{
				if ( m_amazonFlag )
				{
					m_adSuccess = false;
					StopAd();
				}else{
					m_interMove = 100;
				}
			};
			// Closing the video counts as success and takes the machine from its waiting state 52
			// back to idle.
			m_InterstitialVideoAd.AdClosed += ( NendAdVideo instance ) =>
			{
				m_adSuccess = true;
				StopAd();
			};
		}
		catch ( System.Exception )
		{
			m_InterstitialVideoAd = null;
		}
	}

	//----------------------------
	public string GetDebugString()
	{
		return( string.Empty );
	}

	//----------------------------
	public void SetHtmlId( string id )
	{
	}

	//----------------------------
	public void BannerStart()
	{
		if ( m_FREE == false )
		{
			return;
		}
		if ( m_bannerMove != 0 )
		{
			return;
		}
		m_bannerMove = 1;
		m_bannerStop = false;
		if ( ( m_amazon != null ) &&
			 ( m_bannerMove == 1 ) )
		{
			// バナー表示
			m_amazon.Call( "ShowBanner" );
		}
	}

	//----------------------------
	public void BannerStop()
	{
		// Only raises a flag; on its next pass Update hides whichever banner is up and returns the
		// banner state to 0.
		m_bannerStop = true;
	}

	//----------------------------
	public void StartAd()
	{
		if ( m_FREE == false )
		{
			return;
		}
		m_adSuccess = false;
		m_interStop = false;
		if ( m_amazonFlag )
		{	// amazon先
			m_interMove = 100;
		}else{
			// nend先
			m_interMove = 50;
		}
	}

	//----------------------------
	public bool IsStopAd()
	{
		// With ads off the ad counts as already finished, so callers waiting on IsStopAd go on at
		// once.
		if ( m_FREE == false )
		{
			return( true );
		}
		return( m_interStop );
	}

	//----------------------------
	public void StopAd()
	{
		m_interStop = true;
		m_interMove = 0;
	}

	//----------------------------
	public void OnScreenSizeChanged()
	{
	}

	//----------------------------
	public void OnFailToReceiveBannerNendAd(object sender, NendUnityPlugin.Common.NendAdErrorEventArgs args)
	{
		m_nendBannerSuccess = false;
	}

	//----------------------------
	public void OnReceiveBannerNendAd(object sender, System.EventArgs args)
	{
		m_nendBannerSuccess = true;
	}

	//----------------------------
	public void Update()
	{
		if ( m_FREE == false )
		{
			return;
		}
		switch ( m_bannerMove )
		{
		case 1: // amazonバナーチェック
				if ( m_amazon != null )
				{
					// A non-zero result hides the m_amazon banner and moves on to the nend banner
					// (state 2).
					int banner = m_amazon.Call<int>( "IsBannerError" );

					if ( ( banner != 0 ) ||
						 ( m_bannerStop == true ) )
					{
						m_amazon.Call( "HideBanner" );
						if ( m_bannerStop == true )
						{
							m_bannerMove = 0;
						}else{
							m_bannerMove++;
						}
					}
				}else{
					// No Java plugin: on to the nend banner, or back to 0 when stopped.
					m_bannerMove = ( m_bannerStop == true ) ? 0 : 2;
				}
				break;
		case 2: // nendバナーセット
				if ( m_bannerStop == true )
				{
					m_bannerMove = 0;
				}else{
					// The success flag is set before Show, so only a failure event that arrives
					// afterwards drops state 3 back to 0.
					m_nendBannerSuccess = true;
					m_nendBanner.Show();
					m_bannerMove++;
				}
				break;
		case 3: // nendバナーチェック
				if ( m_bannerStop == true )
				{
					m_nendBanner.Hide();
					m_bannerMove = 0;
				}else{
					// After a nend failure the banner machine rests at 0, and nothing restarts it
					// until BannerStart is called again.
					if ( m_nendBannerSuccess == false )
					{	// バナー失敗
						m_nendBanner.Hide();
						m_bannerMove = 0;
					}
				}
				break;
		}
		switch ( m_interMove )
		{
		case 100:	// amazon
					if ( m_amazon != null )
					{
						m_amazon.Call( "ShowInterstitial" );
					}
					// Moves to 1 even without m_amazon; state 1 then ends the ad, with m_adSuccess
					// still false from StartAd.
					m_interMove = 1;
					break;
		case 1:		// amazon check
					if ( m_amazon != null )
					{
						// -1 is handled as failure and goes on per m_amazonFlag, 1 is handled as
						// finished and counts as success, and any other value keeps polling.
						int i = m_amazon.Call<int>( "IsStopInterstitial" );
						if ( i == -1 )
						{
							if ( m_amazonFlag )
							{	// 自分で配置したバナーへ
								m_interMove = 50;
							}else{	// 失敗
								m_adSuccess = false;
								StopAd();
							}
						}else if ( i == 1 )
						{	// おわり
							m_adSuccess = true;
							StopAd();
						}
					}else{
						StopAd();
					}
					break;
		case 50:	// NEND LOAD
					// With no video ad this goes on as a failed load does.
					if ( m_InterstitialVideoAd == null )
					{
						if ( m_amazonFlag )
						{
							StopAd();
						}else{
							m_interMove = 100;
						}
						break;
					}
					m_InterstitialVideoAd.Load();
					// Load is called once; state 51 then polls IsLoaded each frame, and a failed
					// load leaves 51 through the AdFailedToLoad callback.
					m_interMove++;
					break;
		case 51:	// NEND CHECK
					if ( m_InterstitialVideoAd.IsLoaded() == true )
					{
						m_interMove++;
						m_InterstitialVideoAd.Show();
					}
					break;
		}
	}
}
