// Stand-in for the Unity engine (4.x API), not the engine itself: WWW, a real HTTP GET.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;

		public WWW(string url) => request = client.GetStringAsync(url);

		public bool isDone => request.IsCompleted;
		public string text => request.IsCompletedSuccessfully ? request.Result : "";
		public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

		// A coroutine that yields it resumes once it is done: the frame waits for the answer.
		internal bool Finish()
		{
			((IAsyncResult)request).AsyncWaitHandle.WaitOne();
			return true;
		}
	}
}
