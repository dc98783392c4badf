// Stands in for the nend ad plugin (an ad service: plain, no fill). NendAdBanner.Show reports a
// failure to receive; NendAdInterstitialVideo.Load fails to load unless a test's own call sets
// TestFill, then it loads and Show closes the ad. Results come on the next frame, as the SDK's do.
using System;
using NendUnityPlugin.Common;
using UnityEngine;

namespace NendUnityPlugin.Common
{
	public class NendAdErrorEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
}

namespace NendUnityPlugin.AD
{
	public class NendAdBanner : MonoBehaviour
	{
#pragma warning disable 67
		public event EventHandler AdReceived;
#pragma warning restore 67
		public event EventHandler<NendAdErrorEventArgs> AdFailedToReceive;

		public void Show()
		{
			Engine.s_later.Add(() =>
			{
				if (AdFailedToReceive != null) AdFailedToReceive(this, new NendAdErrorEventArgs { Message = "No ad to show." });
			});
		}

		public void Hide()
		{
		}
	}
}

namespace NendUnityPlugin.AD.Video
{
	public abstract class NendAdVideo
	{
		public event Action<NendAdVideo, int> AdFailedToLoad;
		public event Action<NendAdVideo> AdFailedToPlay;
		public event Action<NendAdVideo> AdClosed;

		bool m_loaded;

		public void Load()
		{
			if (NendAdInterstitialVideo.TestFill)
			{
				m_loaded = true;
			}
			else
			{
				Engine.s_later.Add(() => { if (AdFailedToLoad != null) AdFailedToLoad(this, 204); });
			}
		}

		public bool IsLoaded()
		{
			return m_loaded;
		}

		public void Show()
		{
			Action<NendAdVideo> done = m_loaded ? AdClosed : AdFailedToPlay;
			m_loaded = false;
			Engine.s_later.Add(() => { if (done != null) done(this); });
		}
	}

	public class NendAdInterstitialVideo : NendAdVideo
	{
		public static bool TestFill;

		public static NendAdInterstitialVideo NewVideoAd(string spotId, string apiKey)
		{
			return new NendAdInterstitialVideo();
		}

		public void AddFallbackFullboard(string spotId, string apiKey)
		{
		}
	}
}
