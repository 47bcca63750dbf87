// Stand-in for the game's online high-score server, not that server: HTTP on 127.0.0.1, the port
// from its argument. GET /?name=N&score=S adds that score; every answer is the best scores, highest
// first, one "name score" a line. Scores are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class HighScores
{
	public static HttpListener Start(int port)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		var scores = new List<(string name, int score)>();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				var query = context.Request.QueryString;
				if (query["name"] != null && int.TryParse(query["score"], out var score))
					scores.Add((query["name"], score));
				var list = string.Join("\n", scores.OrderByDescending(s => s.score).Take(10).Select(s => s.name + " " + s.score));
				var body = Encoding.UTF8.GetBytes(list);
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Main(string[] args)
	{
		Start(int.Parse(args[0]));
		Console.WriteLine("high scores on http://127.0.0.1:" + args[0] + "/");
		Thread.Sleep(Timeout.Infinite);
	}
}
