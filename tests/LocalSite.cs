using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// A local web server standing in for a site: it answers each path and query, or else each path, from its table (404
// otherwise) and a small PNG for a path ending in ".png". Reached directly at Root, or as SiteSettings.Proxy, so that pages
// keep the site's own addresses.
sealed class LocalSite : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly string Root;
	public readonly List<string> Requested = new List<string>();

	public LocalSite(Dictionary<string, string> pages)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Root = "http://127.0.0.1:" + port;
		listener.Prefixes.Add("http://*:" + port + "/");
		listener.Start();
		MemoryStream png = new MemoryStream();
		new Bitmap(4, 4).Save(png, ImageFormat.Png);
		new Thread(() => {
			try {
				while (true) {
					HttpListenerContext context = listener.GetContext();
					string path = context.Request.Url.AbsolutePath, body;
					lock (Requested) Requested.Add(path);
					byte[] data = path.EndsWith(".png") ? png.ToArray() : Encoding.UTF8.GetBytes((pages.TryGetValue(context.Request.Url.PathAndQuery, out body) || pages.TryGetValue(path, out body)) ? body : string.Empty);
					context.Response.StatusCode = data.Length > 0 ? 200 : 404;
					context.Response.OutputStream.Write(data, 0, data.Length);
					context.Response.Close();
				}
			} catch {
			}
		}) { IsBackground = true }.Start();
	}

	public void Dispose()
	{
		listener.Close();
	}
}
