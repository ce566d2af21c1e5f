// Stand-in for the Unity engine's WWW: a real HTTP GET of its URL, in the background.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW : IDisposable {
		static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		readonly Task<(string text, string error)> request;

		public WWW(string url) {
			request = Get(url, cancel.Token);
		}

		// An HTTP error gives its status code and reason, such as "404 Not Found".
		static async Task<(string, string)> Get(string url, CancellationToken token) {
			try {
				using HttpResponseMessage response = await client.GetAsync(url, token);
				string body = await response.Content.ReadAsStringAsync(token);
				return (body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
			} catch (Exception e) {
				return (string.Empty, e.Message);
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return isDone ? request.Result.text : string.Empty; } }
		public string error { get { return isDone ? request.Result.error : null; } }

		// Cancels the request if it is still running.
		public void Dispose() {
			cancel.Cancel();
		}
	}
}
