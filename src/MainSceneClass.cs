/*
 * Keeps one component alive across scenes and passes calls on to what it owns. It owns an AdClass,
 * which Update drives each frame once AdInit has made it. It also owns one looping BGM AudioSource
 * and four SE AudioSources, all added to its own GameObject. SE calls either name a channel or
 * take the first idle one. The overloads that take an int index the serialized clip arrays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives on the boot scene's camera and survives every scene load: ads, scene changes, the loading
/// display, one looping BGM source and a few SE channels.
/// </summary>
public class MainSceneClass : MonoBehaviour
{
	private const int SE_CHANNEL_MAX = 4;

	[SerializeField]
	private AudioClip[] m_bgmClip;
	/// <summary>
	/// Indexed by the GLOBAL_DATA_DEFINE sound-effect numbers (OK, cancel, cursor, success, fail).
	/// </summary>
	[SerializeField]
	private AudioClip[] m_seClip;
	[SerializeField]
	private GameObject m_loading;

	private AdClass m_ad;
	private AudioSource m_bgm;
	private AudioSource[] m_se;

	void Awake()
	{
		// Without this, the audio sources and the ad object would be lost with the first
		// NextScene.
		DontDestroyOnLoad( gameObject );
		m_bgm = gameObject.AddComponent<AudioSource>();
		m_bgm.loop = true;
		m_se = new AudioSource[ SE_CHANNEL_MAX ];
		for ( int i = 0; i < m_se.Length; i++ )
		{
			m_se[i] = gameObject.AddComponent<AudioSource>();
		}
	}

	void Update()
	{
		// Update allows for AdInit not having run yet, but the banner and ad methods below use
		// m_ad without a check. AdInit must therefore come first.
		if ( m_ad != null )
		{
			m_ad.Update();
		}
	}

	//----------------------------
	public void AdInit( bool free, string amazonKey, string movieSpotId, string movieApiKey, string fullSpotId, string fullApiKey )
	{
		m_ad = new AdClass();
		m_ad.Init( free, amazonKey, movieSpotId, movieApiKey, fullSpotId, fullApiKey, ParentScene.m_debug, !ParentScene.m_google );
	}

	public void BannerStart()
	{
		m_ad.BannerStart();
	}

	public void BannerStop()
	{
		m_ad.BannerStop();
	}

	public void StartAd()
	{
		m_ad.StartAd();
	}

	public bool IsStopAd()
	{
		return( m_ad.IsStopAd() );
	}

	public bool IsSuccessAd()
	{
		return( m_ad.IsAdSuccess() );
	}

	//----------------------------
	public void NextScene( string name )
	{
		// The loading display stays shown after the load until SetLoadingVisible(false) is called,
		// because this class never hides it itself.
		SetLoadingVisible( true );
		SceneManager.LoadScene( name );
	}

	public void SetLoadingVisible( bool visible )
	{
		m_loading.SetActive( visible );
	}

	//----------------------------
	public bool IsBGMPlay()
	{
		return( m_bgm.isPlaying );
	}

	public void BGMPlay( int no )
	{
		BGMPlay( m_bgmClip[ no ] );
	}

	public void BGMPlay( AudioClip clip )
	{
		m_bgm.clip = clip;
		m_bgm.Play();
	}

	public void BGMStop()
	{
		m_bgm.Stop();
	}

	public void BGMPause( bool pause )
	{
		if ( pause )
		{
			// Pause keeps the play position so that UnPause resumes from it, unlike BGMStop.
			m_bgm.Pause();
		}else{
			m_bgm.UnPause();
		}
	}

	public void SetBGMVolume( float vol )
	{
		m_bgm.volume = vol;
	}

	//----------------------------
	public bool IsSePlay( int no )
	{
		// Channel numbers run from 0 to 3, and any other value throws IndexOutOfRangeException.
		return( m_se[ no ].isPlaying );
	}

	public bool IsAllSePlay()
	{
		for ( int i = 0; i < m_se.Length; i++ )
		{
			if ( m_se[i].isPlaying )
			{
				return( true );
			}
		}
		return( false );
	}

	public void SEPlay( int no, AudioClip clip )
	{
		// Playing on a named channel cuts off whatever that channel was playing.
		m_se[ no ].clip = clip;
		m_se[ no ].Play();
	}

	public void SEPlay( int no, int seNo )
	{
		SEPlay( no, m_seClip[ seNo ] );
	}

	// 空いているチャンネルで鳴らす
	public bool SEPlay( AudioClip clip )
	{
		// Channels are tried from 0 upward. With 0 and 1 busy, a new clip goes to channel 2; with
		// all four busy, nothing plays and false is returned.
		for ( int i = 0; i < m_se.Length; i++ )
		{
			if ( m_se[i].isPlaying == false )
			{
				SEPlay( i, clip );
				return( true );
			}
		}
		return( false );
	}

	public bool SEPlay( int seNo )
	{
		return( SEPlay( m_seClip[ seNo ] ) );
	}

	public void SetSEVolume( float vol )
	{
		// All four SE channels get the same volume, and the BGM source keeps its own.
		for ( int i = 0; i < m_se.Length; i++ )
		{
			m_se[i].volume = vol;
		}
	}
}
