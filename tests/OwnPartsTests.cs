/*
 * Tests game parts on their own, each in a small scene built by Scene rather than through the
 * game's scenes: the fade panel, the sound channels, touch input and the ad class over its no-fill
 * services. Time is moved by Engine.Run or Engine.Step. Private fields are read or set by
 * reflection where a part has no public way in.
 */
using System.Reflection;
using NendUnityPlugin.AD;
using NendUnityPlugin.AD.Video;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OwnPartsTests
{
	/// <summary>
	/// Registers builder as the only scene, loads it and runs one Step, since LoadScene, as in
	/// Unity, takes effect on a later frame. It returns the first root object, so each builder must
	/// make the object under test first.
	/// </summary>
	static GameObject Scene( System.Action builder )
	{
		Engine.Reset();
		QualitySettings.vSyncCount = 1;
		Engine.RegisterScene( "Test", builder );
		SceneManager.LoadScene( "Test" );
		Engine.Step();
		return Engine.Roots()[0];
	}

	/// <summary>
	/// Sets a private instance field; here it fills the clip arrays that the builder cannot give
	/// MainSceneClass through its public members.
	/// </summary>
	static void Set( object target, string field, object value )
	{
		target.GetType().GetField( field, BindingFlags.NonPublic | BindingFlags.Instance ).SetValue( target, value );
	}

	[Fact]
	public void FadesRunTheirTimeThenEnd()
	{
		GameObject mat = Scene( () => { GameObject g = new GameObject( "BOMat" ); g.AddComponent<Image>(); g.AddComponent<BOMatScript>(); } );
		BOMatScript bo = mat.GetComponent<BOMatScript>();
		Image image = mat.GetComponent<Image>();
		Assert.True( bo.IsEnd() );
		Assert.Equal( 1f, image.color.a );

		bo.In( 0.5f );
		Engine.Run( 0.25f );
		Assert.False( bo.IsEnd() );
		// Half of the 0.5 s has gone, so alpha is near 0.5 on its way from 1 to 0.
		Assert.InRange( image.color.a, 0.4f, 0.6f );
		Engine.Run( 0.3f );
		Assert.True( bo.IsEnd() );
		Assert.Equal( 0f, image.color.a );

		bo.WhiteOut( 0.5f );
		Engine.Run( 0.6f );
		Assert.True( bo.IsEnd() && image.color.a == 1f && image.color.r == 1f );
		bo.BlackOut( 0.5f );
		// BlackOut sets black and transparent at once, before any frame runs, as the start of its
		// fade.
		Assert.Equal( new float[] { 0f, 0f }, new float[] { image.color.r, image.color.a } );
	}

	[Fact]
	public void SoundChannelsAndBgmPause()
	{
		GameObject camera = Scene( () => {
			GameObject g = new GameObject( "MainSceneCamera" );
			MainSceneClass m = g.AddComponent<MainSceneClass>();
			// 6000 samples at 6000 Hz make a one-second clip; longClip below has twice the samples
			// and lasts two seconds.
			Set( m, "m_seClip", new AudioClip[] { AudioClip.Create( "ok", 6000, 1, 6000, false ) } );
			Set( m, "m_bgmClip", new AudioClip[] { AudioClip.Create( "bgm", 6000, 1, 6000, false ) } );
		} );
		MainSceneClass main = camera.GetComponent<MainSceneClass>();
		AudioClip longClip = AudioClip.Create( "long", 12000, 1, 6000, false );

		main.SEPlay( 1, longClip );
		Assert.True( main.SEPlay( (int)GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO ) );
		Assert.True( main.IsSePlay( 0 ) && main.IsSePlay( 1 ) && !main.IsSePlay( 2 ) );
		Assert.True( main.SEPlay( longClip ) );
		Assert.True( main.SEPlay( longClip ) );
		// Two more free channels were taken; with none left, SEPlay gives false.
		Assert.False( main.SEPlay( longClip ) );
		Engine.Run( 1.1f );
		Assert.False( main.IsSePlay( 0 ) );
		// At 1.1 s the one-second OK sound has ended while the two-second clips still play, yet
		// IsAllSePlay is still true: it tells whether any channel plays.
		Assert.True( main.IsAllSePlay() );
		Engine.Run( 1f );
		Assert.False( main.IsAllSePlay() );

		main.BGMPlay( 0 );
		Engine.Run( 0.5f );
		main.BGMPause( true );
		Assert.False( main.IsBGMPlay() );
		Engine.Run( 3f );
		main.BGMPause( false );
		Assert.True( main.IsBGMPlay() );
		main.BGMStop();
		Assert.False( main.IsBGMPlay() );
	}

	[Fact]
	public void TouchFollowsThePointerInGameCoordinates()
	{
		GameObject canvas = Scene( () => {
			GameObject c = new GameObject( "Canvas" );
			c.transform.localPosition = new Vector3( 270, 480, 0 );
			GameObject child = new GameObject( "Child" );
			child.transform.SetParent( c.transform, false );
			child.transform.localPosition = new Vector3( 10, -20, 0 );
		} );
		// Child sits at (270 + 10, 480 − 20) = (280, 460).
		Assert.Equal( new Vector2( 280, 460 ), AliTouch.ChageGamePos( canvas.transform.Find( "Child" ).gameObject ) );

		Engine.PointerDown( new Vector2( 100, 200 ) );
		Engine.Step();
		Assert.True( AliTouch.IsTouch() && AliTouch.IsTouch( -1 ) && AliTouch.IsTouch( 0 ) );
		Engine.PointerMove( new Vector2( 120, 150 ) );
		Engine.Step();
		// IsTouch() with no argument is true only on the frame of the press, though the pointer is
		// still down here.
		Assert.False( AliTouch.IsTouch() );
		Assert.Equal( new Vector2( 120, 150 ), AliTouch.GetTouchPos( -1 ) );
		Assert.Equal( new Vector2( 120, 150 ), AliTouch.GetTouchPos( 0 ) );
		Engine.PointerUp();
		Engine.Step();
		Assert.False( AliTouch.IsTouch( -1 ) || AliTouch.IsTouch( 0 ) );
	}

	// What AdClass.Init finds by name.
	static void AdObjects()
	{
		GameObject ad = new GameObject( "AdCanvas" );
		new GameObject( "AdEndButton" ).transform.SetParent( ad.transform, false );
		new GameObject( "NendBannerObject" ).AddComponent<NendAdBanner>();
	}

	[Fact]
	public void AdsFallBackWithNoFillAndSucceedWithAFill()
	{
		Scene( AdObjects );
		AdClass adClass = new AdClass();
		adClass.Init( true, "key", "spot", "api", string.Empty, string.Empty, false, false );

		// Banner: the Amazon banner errs, the nend banner finds no fill, and the machine rests.
		adClass.BannerStart();
		// AdClass is made with new, so nothing calls its Update; each frame calls it by hand after
		// Engine.Step.
		for ( int i = 0; i < 6; i++ ) { Engine.Step(); adClass.Update(); }
		Assert.Equal( 0, (int)typeof( AdClass ).GetField( "m_bannerMove", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( adClass ) );

		// Reward: the nend video finds no fill, the Amazon interstitial fails: stopped, no success.
		adClass.StartAd();
		Assert.False( adClass.IsStopAd() );
		for ( int i = 0; i < 6; i++ ) { Engine.Step(); adClass.Update(); }
		Assert.True( adClass.IsStopAd() );
		Assert.False( adClass.IsAdSuccess() );

		// TestFill is static, so it is set back to false afterwards for later tests.
		NendAdInterstitialVideo.TestFill = true;
		adClass.StartAd();
		for ( int i = 0; i < 6; i++ ) { Engine.Step(); adClass.Update(); }
		Assert.True( adClass.IsStopAd() );
		Assert.True( adClass.IsAdSuccess() );
		NendAdInterstitialVideo.TestFill = false;
	}

	[Fact]
	public void WithoutTheJavaPluginTheVideoAdStillPlays()
	{
		Scene( AdObjects );
		// Off-device: the Amazon plugin's Java class is missing while Init runs.
		System.Collections.IDictionary classes = (System.Collections.IDictionary)typeof( AndroidJavaObject ).GetField( "s_classes", BindingFlags.NonPublic | BindingFlags.Static ).GetValue( null );
		const string amazon = "com.ValtaNor.amazon.amazonlibrary.AmazonPluginMain";
		object plugin = classes[amazon];
		// The class is taken out of the static registry only while Init runs and is put back at
		// once, so other tests still find it.
		classes.Remove( amazon );
		AdClass adClass = new AdClass();
		adClass.Init( true, "key", "spot", "api", string.Empty, string.Empty, false, false );
		classes[amazon] = plugin;

		NendAdInterstitialVideo.TestFill = true;
		adClass.StartAd();
		for ( int i = 0; i < 6; i++ ) { Engine.Step(); adClass.Update(); }
		// TestFill goes back to false before the asserts, so a failing assert cannot leave it set
		// for other tests.
		NendAdInterstitialVideo.TestFill = false;
		Assert.True( adClass.IsStopAd() );
		Assert.True( adClass.IsAdSuccess() );
	}
}
