/*
 * Tests FileDownloader against a local HttpListener that serves a 20000-byte random image at any
 * path ending in "page.png" and a 404 for anything else. The constructor takes a free port by
 * binding a TcpListener to port 0 and stopping it, then starts the listener and a background Serve
 * thread and shortens the poll interval. Each test sets cutFirstAt, chunkedResume or ignoreRange
 * before calling Download, and these flags decide how Serve answers. Serve records each request's
 * Range header in ranges so the tests can check how often and from where the downloader asked.
 * Dispose puts the two shared statics back, and closing the listener ends Serve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// FileDownloader as DownloadJob drives it: new FileDownloader(url, path, referer, i), Completed, Start().
// The site is a local HttpListener that honours "Range: bytes=N-".
[Collection("Program state")]
public class DownloadTests : IDisposable
{
	private readonly HttpListener listener = new HttpListener();
	private readonly string baseUrl;
	private readonly string folder = Path.Combine(Path.GetTempPath(), "download_" + Guid.NewGuid().ToString("N"));
	private readonly List<string> ranges = new List<string>();
	private readonly byte[] image = new byte[20000];
	/// <summary>
	/// Kept so that Dispose can restore it, because some tests lower the shared retry setting.
	/// </summary>
	private readonly int timeout = SiteSettings.RetryAttempts;
	private readonly int poll = Constants.PollIntervalMs;
	private int cutFirstAt = -1;
	private bool chunkedResume;
	private bool ignoreRange;

	public DownloadTests()
	{
		// The fixed seed 7 gives the same image bytes on every run.
		new Random(7).NextBytes(image);
		Directory.CreateDirectory(folder);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		listener.Prefixes.Add(baseUrl);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
		Constants.PollIntervalMs = 50;
	}

	public void Dispose()
	{
		SiteSettings.RetryAttempts = timeout;
		Constants.PollIntervalMs = poll;
		listener.Close();
		Directory.Delete(folder, true);
	}

	private void Serve()
	{
		try
		{
			while (true)
			{
				// After Dispose closes the listener, GetContext throws, and the empty catch below
				// ends the thread.
				HttpListenerContext context = listener.GetContext();
				string range = context.Request.Headers["Range"];
				lock (ranges)
				{
					ranges.Add(range);
				}
				HttpListenerResponse response = context.Response;
				if (!context.Request.Url.AbsolutePath.EndsWith("page.png"))
				{
					response.StatusCode = 404;
					response.Close();
					continue;
				}
				// For example, "bytes=8192-" loses its "bytes=" prefix and then its trailing '-',
				// which leaves 8192. A missing header, or ignoreRange, means the whole image is
				// sent with a plain 200.
				int from = range == null || ignoreRange ? 0 : int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
				if (from > 0)
				{
					response.StatusCode = 206;
					response.AddHeader("Content-Range", "bytes " + from + "-" + (image.Length - 1) + "/" + image.Length);
				}
				// On a resume with chunkedResume set, no length is given, so the rest of the image
				// goes out chunked.
				if (from == 0 || !chunkedResume)
				{
					response.ContentLength64 = image.Length - from;
				}
				// A count of 1 means this is the test's first request, because only this thread
				// adds to ranges.
				if (ranges.Count == 1 && cutFirstAt > 0)
				{
					// The connection drops halfway through the first answer.
					response.OutputStream.Write(image, 0, cutFirstAt);
					response.OutputStream.Flush();
					// Abort drops the connection without ending the response, so the client gets
					// 8192 of the 20000 bytes.
					response.Abort();
					continue;
				}
				response.OutputStream.Write(image, from, image.Length - from);
				response.Close();
			}
		}
		catch
		{
		}
	}

	private bool Download(string name, string path)
	{
		bool success = false;
		ManualResetEvent done = new ManualResetEvent(false);
		FileDownloader downloader = new FileDownloader(baseUrl + name, path, baseUrl, 0);
		// The callback may run on another thread. success is written before Set, so it is already
		// filled when WaitOne returns.
		downloader.Completed = delegate (FileDownloader sender, string url, bool ok) { success = ok; done.Set(); };
		downloader.Start();
		// Thirty seconds caps the wait so that a downloader that never calls Completed fails the
		// test instead of hanging it.
		Assert.True(done.WaitOne(30000), "the download never finished");
		return success;
	}

	[Fact]
	public void AnImageIsSavedWhole()
	{
		string path = Path.Combine(folder, "001.png");
		Assert.True(Download("chapter/page.png", path));
		Assert.Equal(image, File.ReadAllBytes(path));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ACutDownloadIsRetriedAndResumedFromWhereItStopped(bool restComesChunked)
	{
		// With one retry the downloader makes at most two requests, which the count check below
		// relies on.
		SiteSettings.RetryAttempts = 1;
		cutFirstAt = 8192;
		chunkedResume = restComesChunked;
		string path = Path.Combine(folder, "002.png");

		Assert.True(Download("chapter/page.png", path));

		Assert.Equal(image, File.ReadAllBytes(path));
		Assert.Equal(2, ranges.Count);
		// The resume asks from byte 8192, exactly the length that arrived before the drop.
		Assert.Equal("bytes=8192-", ranges[1]);
	}

	[Fact]
	public void APartFileIsWrittenAfreshWhenTheSiteSendsTheWholeImage()
	{
		ignoreRange = true;
		string path = Path.Combine(folder, "004.png");
		// These 5000 zero bytes act as a partial file, so the request asks from 5000. The server
		// ignores that and sends everything, and the final file must equal the image rather than
		// 25000 appended bytes.
		File.WriteAllBytes(path, new byte[5000]);

		Assert.True(Download("chapter/page.png", path));

		Assert.Equal(image, File.ReadAllBytes(path));
		Assert.Equal("bytes=5000-", ranges[0]);
	}

	[Fact]
	public void AMissingImageFailsAfterItsRetries()
	{
		SiteSettings.RetryAttempts = 1;
		// The 404 path fails on the first attempt and again on the one retry, which gives two
		// requests.
		Assert.False(Download("chapter/gone.png", Path.Combine(folder, "003.png")));
		Assert.Equal(2, ranges.Count);
	}
}
