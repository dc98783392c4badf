// Stands in for Android's AndroidJavaObject (no Java VM here: a Java class is a registered
// stand-in, else missing) and for the Amazon ad plugin's Java class (an ad service: plain, no fill).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message)
		{
		}
	}

	public class AndroidJavaObject
	{
		static readonly Dictionary<string, Func<object>> s_classes = new Dictionary<string, Func<object>>
		{
			{ "com.ValtaNor.amazon.amazonlibrary.AmazonPluginMain", () => new AmazonPluginMain() },
		};

		object m_target;

		public AndroidJavaObject(string className, params object[] args)
		{
			Func<object> create;
			if (!s_classes.TryGetValue(className, out create))
			{
				throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
			}
			m_target = create();
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		object Invoke(string methodName, object[] args)
		{
			MethodInfo m = m_target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			if (m == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
			return m.Invoke(m.IsStatic ? null : m_target, args);
		}
	}

	// The Amazon ad plugin's Java class: no banner (IsBannerError 1), no interstitial
	// (IsStopInterstitial -1).
	class AmazonPluginMain
	{
		public void Init(string appKey, bool debug) { }
		public void ShowBanner() { }
		public void HideBanner() { }
		public int IsBannerError() { return 1; }
		public void ShowInterstitial() { }
		public int IsStopInterstitial() { return -1; }
	}
}
