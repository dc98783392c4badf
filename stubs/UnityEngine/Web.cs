// Stands in for the Unity engine: WWWForm and UnityWebRequest, real HTTP through HttpClient on a
// background task. Setting GAME_SERVER_URL: each request goes to its scheme, host and port, with
// the request's own path and query.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
		public string text { get { return data == null ? null : System.Text.Encoding.UTF8.GetString(data); } }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal Task m_task;

		public override bool isDone { get { return m_task.IsCompleted; } }
	}

	public class UnityWebRequest : IDisposable
	{
		static readonly HttpClient s_client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
		string m_url;
		WWWForm m_form;

		public bool isNetworkError { get; private set; }
		public bool isHttpError { get; private set; }
		public DownloadHandler downloadHandler { get; private set; } = new DownloadHandler();

		public static UnityWebRequest Post(string uri, WWWForm postData)
		{
			return new UnityWebRequest { m_url = uri, m_form = postData };
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			return new UnityWebRequestAsyncOperation { m_task = Task.Run(Send) };
		}

		// Lets go of the reply; nothing native to release here.
		public void Dispose()
		{
			downloadHandler = null;
		}

		async Task Send()
		{
			try
			{
				var content = new FormUrlEncodedContent(m_form == null ? new List<KeyValuePair<string, string>>() : m_form.m_fields);
				using (HttpResponseMessage res = await s_client.PostAsync(Target(m_url), content))
				{
					downloadHandler.data = await res.Content.ReadAsByteArrayAsync();
					isHttpError = (int)res.StatusCode >= 400;
				}
			}
			catch (Exception)
			{
				isNetworkError = true;
			}
		}

		// A fixed remote IP address is never called: it fails as a network error.
		static Uri Target(string url)
		{
			IPAddress ip;
			var uri = new Uri(url);
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (!string.IsNullOrEmpty(server))
			{
				var to = new Uri(server);
				uri = new UriBuilder(uri) { Scheme = to.Scheme, Host = to.Host, Port = to.Port }.Uri;
			}
			if (IPAddress.TryParse(uri.Host, out ip) && !IPAddress.IsLoopback(ip)) throw new HttpRequestException("no route to " + uri.Host);
			return uri;
		}
	}
}
