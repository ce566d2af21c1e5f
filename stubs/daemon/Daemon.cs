// Stand-in for the key-value server that HttpTextLoader asks, not the real server:
// `dotnet run --project stubs/daemon -- PORT key=value ...` serves on 127.0.0.1:PORT, where
// GET /daemon.cgi?a=get&k=K answers K's value as plain text, or 404 for a key it doesn't hold.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

public static class Daemon {
	public static int Main(string[] args) {
		Dictionary<string, string> values = new Dictionary<string, string>();
		for (int i = 1; i < args.Length; i++) {
			string[] pair = args[i].Split('=', 2);
			values[pair[0]] = pair[1];
		}
		Start(int.Parse(args[0]), values);
		Console.WriteLine("serving on http://127.0.0.1:" + args[0] + "/daemon.cgi");
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	public static HttpListener Start(int port, IDictionary<string, string> values) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(() => {
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = listener.GetContext();
				} catch (HttpListenerException) {
					return;
				}
				HttpListenerRequest request = context.Request;
				string key = request.QueryString["k"];
				if (request.Url.AbsolutePath == "/daemon.cgi" && request.QueryString["a"] == "get" && key != null && values.TryGetValue(key, out string value)) {
					byte[] body = Encoding.UTF8.GetBytes(value);
					context.Response.ContentType = "text/plain; charset=utf-8";
					context.Response.OutputStream.Write(body, 0, body.Length);
				} else {
					context.Response.StatusCode = 404;
				}
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}
}
