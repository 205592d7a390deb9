// Stand-in for the engine (UnityEngine): WWW over real HTTP. Requests go through the proxy that
// the Player sets (WWW.proxy), so the URL in the code stays as written.
using System;
using System.Collections;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWW : IDisposable
	{
		/// <summary>The HTTP proxy all requests go through; null sends them directly.</summary>
		public static IWebProxy proxy;

		readonly Task<HttpResponseMessage> request;
		byte[] body;
		string failure;
		public string url { get; private set; }

		public WWW (string url) : this (url, null, null) { }
		public WWW (string url, byte[] postData) : this (url, postData, null) { }
		public WWW (string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			HttpClient client = new HttpClient (new HttpClientHandler { Proxy = proxy, UseProxy = proxy != null }) { Timeout = TimeSpan.FromSeconds (10) };
			HttpRequestMessage message = new HttpRequestMessage (postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) {
				message.Content = new ByteArrayContent (postData);
				if (headers != null && headers.ContainsKey ("Content-Type"))
					message.Content.Headers.TryAddWithoutValidation ("Content-Type", headers ["Content-Type"].ToString ());
			}
			EngineHost.Effect ((postData == null ? "GET " : "POST ") + url);
			request = client.SendAsync (message);
		}

		void Finish ()
		{
			if (body != null || failure != null) return;
			try {
				HttpResponseMessage r = request.Result;
				body = r.Content.ReadAsByteArrayAsync ().Result;
				if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
			} catch (Exception e) {
				body = new byte[0];
				failure = (e.InnerException ?? e).Message;
			}
		}
		/// <summary>Finishes the request within the frame that waits on it, so runs don't depend on the machine's speed.</summary>
		internal bool Wait () { Finish (); return true; }
		public bool isDone { get { return request.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { if (!isDone) return null; Finish (); return failure; } }
		public byte[] bytes { get { Finish (); return body; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString (bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D (2, 2); t.LoadImage (bytes); return t; } }
		public void Dispose () { }
	}
}
