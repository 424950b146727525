// Test helper: a listener on the port that links.txt names, serving stubs/songs in small chunks
// so that a download's progress can be seen between frames.
using System;
using System.IO;
using System.Net;
using System.Threading;

public sealed class SongServer : IDisposable
{
	public static readonly int Port = new Uri(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources/ftb/links.txt"))[0]).Port;
	readonly HttpListener listener = new HttpListener();

	public SongServer()
	{
		listener.Prefixes.Add("http://localhost:" + Port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		try
		{
			while (true)
			{
				var context = listener.GetContext();
				var file = Path.Combine(AppContext.BaseDirectory, "songs", Path.GetFileName(context.Request.Url.AbsolutePath));
				if (!File.Exists(file)) { context.Response.StatusCode = 404; context.Response.Close(); continue; }
				var bytes = File.ReadAllBytes(file);
				context.Response.ContentLength64 = bytes.Length;
				for (int at = 0; at < bytes.Length; at += 2048)
				{
					context.Response.OutputStream.Write(bytes, at, Math.Min(2048, bytes.Length - at));
					context.Response.OutputStream.Flush();
					Thread.Sleep(40);
				}
				context.Response.Close();
			}
		}
		catch (Exception) { }
	}

	public void Dispose() { listener.Close(); }
}
