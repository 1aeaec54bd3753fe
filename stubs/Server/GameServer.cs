// Stand-in for the game's online server (OnlineRequest's service, hint videos): an HTTP listener on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace StandIn
{
	public static class GameServer
	{
		// Every request: its path and its POST form fields (or GET query). Lock it to read.
		public static readonly List<(string path, Dictionary<string, string> form)> Received = new List<(string, Dictionary<string, string>)>();
		static HttpListener listener;
		static string url;

		// Base URL, e.g. "http://127.0.0.1:PORT/"; the service lives under "service/".
		public static string Start()
		{
			if (listener != null) return url;
			if (url == null) // a restart after Stop keeps the address, as the game read it once
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop();
			}
			listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			Task.Run(() => Serve(listener));
			return url;
		}

		public static void Stop()
		{
			listener?.Close();
			listener = null;
		}

		static async Task Serve(HttpListener l)
		{
			while (true)
			{
				HttpListenerContext c;
				try { c = await l.GetContextAsync(); }
				catch (Exception) { return; }
				Answer(c);
			}
		}

		static void Answer(HttpListenerContext c)
		{
			string path = c.Request.Url.AbsolutePath, query = c.Request.Url.Query;
			if (c.Request.HttpMethod == "POST")
				using (var r = new StreamReader(c.Request.InputStream)) query = r.ReadToEnd();
			var q = HttpUtility.ParseQueryString(query);
			var form = new Dictionary<string, string>();
			foreach (string k in q.AllKeys) if (k != null) form[k] = q[k];
			lock (Received) Received.Add((path, form));
			if (path.EndsWith(".mp4")) c.Response.Close(new byte[16], false);
			else if (path.StartsWith("/service/")) c.Response.Close(Encoding.UTF8.GetBytes("{\"result\":\"OK\"}"), false);
			else { c.Response.StatusCode = 404; c.Response.Close(); }
		}
	}
}
