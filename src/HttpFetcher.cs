/*
 * Static HTTP helpers around HttpWebRequest and WebClient: fetching pages as text, posting form
 * data, following redirects by hand, loading images, and saving or resuming files. The one piece
 * of shared state is the static user agent, read by the page, post and resume methods. Most
 * request paths first call RelaxUriParsing, and for URLs containing a resolved marker also
 * ResetUriFlags; both change private framework fields through reflection. Errors become an empty
 * string, the exception text, or a resolved status string, depending on returnError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Net;
using System.Drawing;
using System.IO;
using System.Reflection;

public sealed class HttpFetcher
{
	public HttpFetcher()
	{
	}

	/// <summary>
	/// Every helper that sets a user agent reads this value. SetUserAgent changes it for all later
	/// requests process-wide, with no locking.
	/// </summary>
	private static string userAgent = StringResolver.GetString(-128620123);

	public static string GetUserAgent()
	{
		return userAgent;
	}

	public static void SetUserAgent(string value)
	{
		userAgent = value;
	}

	public static void RelaxUriParsing()
	{
		// Finds a private static method of UriParser and a private flags field by resolved names,
		// and does nothing if either is missing. For each of the two resolved schemes, it clears
		// bit 16777216 (0x1000000) in that parser's flags; -16777217 is the mask with every other
		// bit set. The change is process-wide and runs again on each request, with no effect after
		// the first run.
		MethodInfo getSyntax = typeof(UriParser).GetMethod(StringResolver.GetString(-128620479), BindingFlags.Static | BindingFlags.NonPublic);
		FieldInfo flagsField = typeof(UriParser).GetField(StringResolver.GetString(-128620367), BindingFlags.Instance | BindingFlags.NonPublic);
		if (getSyntax != null && flagsField != null)
		{
			string[] schemes = new string[]
			{
				StringResolver.GetString(-128620381),
				StringResolver.GetString(-128620370)
			};

			foreach (string scheme in schemes)
			{
				UriParser parser = (UriParser)getSyntax.Invoke(null, new object[]
				{
					scheme
				});

				if (parser != null)
				{
					int flags = (int)flagsField.GetValue(parser);
					if ((flags & 16777216) != 0)
					{
						flagsField.SetValue(parser, flags & -16777217);
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears bits 0x30 (mask ...FFCF) in this Uri instance's private flags field, found by
	/// resolved name. If the reflection fails, the Uri is left as it was.
	/// </summary>
	public static void ResetUriFlags(Uri uri)
	{
		try
		{
			string text = uri.PathAndQuery;
			FieldInfo flagsField = typeof(Uri).GetField(StringResolver.GetString(-128620367), BindingFlags.Instance | BindingFlags.NonPublic);
			ulong flags = (ulong)flagsField.GetValue(uri);
			flags &= 0xffffffffffffffcfuL;
			flagsField.SetValue(uri, flags);
		}
		catch
		{
		}
	}

	/// <summary>
	/// Reads a resolved header from the response after it is closed, since the headers stay in
	/// memory. A failed request, or a missing header that makes long.Parse throw, returns -1.
	/// </summary>
	public static long GetContentLength(string url, ICredentials credentials, WebProxy proxy)
	{
		try
		{
			RelaxUriParsing();
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Credentials = credentials;
			request.Proxy = proxy;
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			response.Close();
			return long.Parse(response.Headers.Get(StringResolver.GetString(-128620390)));
		}
		catch
		{
			return -1L;
		}
	}

	/// <summary>
	/// Rewrites resolved substrings in the URL, sends a request with the shared user agent and an
	/// Accept header, and decodes the body as UTF-8 whatever charset the server declares. On
	/// failure it returns the exception text when returnError is true, otherwise empty.
	/// </summary>
	public static string DownloadPage(string url, CookieContainer cookies, WebProxy proxy, bool returnError, bool useCompression)
	{
		url = url.Replace(StringResolver.GetString(-128670573), StringResolver.GetString(-128688033));
		url = url.Replace(StringResolver.GetString(-128620401), StringResolver.GetString(-128685209));
		url = url.Replace(StringResolver.GetString(-128620296), StringResolver.GetString(-128685209));
		RelaxUriParsing();
		// A malformed URL throws here, before the try block, so that exception reaches the caller
		// even when returnError is set.
		Uri uri = new Uri(url);
		if (url.ToLower().Contains(StringResolver.GetString(-128620310)))
		{
			ResetUriFlags(uri);
		}
		HttpWebRequest request = (HttpWebRequest.Create(uri) as HttpWebRequest);
		// The proxy is nulled first, so no system default proxy is used unless one is passed in.
		request.Proxy = null;
		HttpWebResponse response = null;
		StreamReader reader = null;
		request.Method = StringResolver.GetString(-128620336);
		request.UserAgent = HttpFetcher.GetUserAgent();
		request.Accept = StringResolver.GetString(-128620322);
		if (useCompression)
		{
			request.Headers.Add(HttpRequestHeader.AcceptEncoding, StringResolver.GetString(-128620348));
			request.AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate);
		}
		if (proxy != null)
		{
			request.Proxy = proxy;
		}
		// Passing cookies also turns off automatic redirects, so a 3xx response is returned and
		// its own body is read.
		if (cookies != null)
		{
			request.AllowAutoRedirect = false;
			request.CookieContainer = cookies;
		}
		try
		{
			response = (HttpWebResponse)request.GetResponse();
			reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			return reader.ReadToEnd();
		}
		catch (Exception ex)
		{
			if (returnError)
			{
				return ex.Message;
			}
			return string.Empty;
		}
		finally
		{
			// The reader and then the response are closed on every path, including after the
			// return.
			if (reader != null)
			{
				reader.Close();
			}
			if (response != null)
			{
				response.Close();
			}
		}
	}

	/// <summary>
	/// Same steps as DownloadPage plus a caller-supplied Referer, but without the Accept header.
	/// </summary>
	public static string DownloadPageWithReferer(string url, CookieContainer cookies, WebProxy proxy, bool returnError, bool useCompression, string referer)
	{
		url = url.Replace(StringResolver.GetString(-128670573), StringResolver.GetString(-128688033));
		url = url.Replace(StringResolver.GetString(-128620401), StringResolver.GetString(-128685209));
		url = url.Replace(StringResolver.GetString(-128620296), StringResolver.GetString(-128685209));
		RelaxUriParsing();
		Uri uri = new Uri(url);
		if (url.ToLower().Contains(StringResolver.GetString(-128620310)))
		{
			ResetUriFlags(uri);
		}
		HttpWebRequest request = (HttpWebRequest.Create(uri) as HttpWebRequest);
		request.Proxy = null;
		HttpWebResponse response = null;
		StreamReader reader = null;
		request.Method = StringResolver.GetString(-128620336);
		request.UserAgent = HttpFetcher.GetUserAgent();
		request.Referer = referer;
		if (useCompression)
		{
			request.Headers.Add(HttpRequestHeader.AcceptEncoding, StringResolver.GetString(-128620348));
			request.AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate);
		}
		if (proxy != null)
		{
			request.Proxy = proxy;
		}
		if (cookies != null)
		{
			request.AllowAutoRedirect = false;
			request.CookieContainer = cookies;
		}
		try
		{
			response = (HttpWebResponse)request.GetResponse();
			reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			return reader.ReadToEnd();
		}
		catch (Exception ex)
		{
			if (returnError)
			{
				return ex.Message;
			}
			return string.Empty;
		}
		finally
		{
			if (reader != null)
			{
				reader.Close();
			}
			if (response != null)
			{
				response.Close();
			}
		}
	}

	/// <summary>
	/// Differs from DownloadPage in three ways: only two URL rewrites run, no Accept header is
	/// sent, and with returnError a failure returns the server's error body instead of the
	/// exception text.
	/// </summary>
	public static string DownloadPageOrError(string url, CookieContainer cookies, WebProxy proxy, bool returnError, bool useCompression)
	{
		url = url.Replace(StringResolver.GetString(-128670573), StringResolver.GetString(-128688033));
		url = url.Replace(StringResolver.GetString(-128620401), StringResolver.GetString(-128685209));
		RelaxUriParsing();
		Uri uri = new Uri(url);
		if (url.ToLower().Contains(StringResolver.GetString(-128620310)))
		{
			ResetUriFlags(uri);
		}
		HttpWebRequest request = (HttpWebRequest.Create(uri) as HttpWebRequest);
		request.Proxy = null;
		HttpWebResponse response = null;
		StreamReader reader = null;
		request.Method = StringResolver.GetString(-128620336);
		request.UserAgent = HttpFetcher.GetUserAgent();

		if (useCompression)
		{
			request.Headers.Add(HttpRequestHeader.AcceptEncoding, StringResolver.GetString(-128620348));
			request.AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate);
		}

		if (proxy != null)
		{
			request.Proxy = proxy;
		}
		if (cookies != null)
		{
			request.AllowAutoRedirect = false;
			request.CookieContainer = cookies;
		}
		try
		{
			response = (HttpWebResponse)request.GetResponse();
			reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			return reader.ReadToEnd();
		}
		catch (WebException ex)
		{
			if (returnError)
			{
				// When the failure carried no HTTP response, ex.Response is null and the exception
				// text is returned instead. Errors other than WebException are not
				// caught here at all.
				response = (HttpWebResponse)ex.Response;
				if (response == null)
				{
					return ex.Message;
				}
				reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
				return reader.ReadToEnd();
			}
			return string.Empty;
		}
		finally
		{
			if (reader != null)
			{
				reader.Close();
			}
			if (response != null)
			{
				response.Close();
			}
		}
	}

	/// <summary>
	/// Like DownloadPageOrError's request setup, but it decodes the body with the given encoding,
	/// and with returnError it returns the exception text.
	/// </summary>
	public static string DownloadPageEncoded(string url, CookieContainer cookies, WebProxy proxy, bool returnError, bool useCompression, Encoding encoding)
	{
		url = url.Replace(StringResolver.GetString(-128670573), StringResolver.GetString(-128688033));
		url = url.Replace(StringResolver.GetString(-128620401), StringResolver.GetString(-128685209));
		RelaxUriParsing();
		Uri uri = new Uri(url);
		if (url.ToLower().Contains(StringResolver.GetString(-128620310)))
		{
			ResetUriFlags(uri);
		}
		HttpWebRequest request = (HttpWebRequest.Create(uri) as HttpWebRequest);
		request.Proxy = null;
		HttpWebResponse response = null;
		StreamReader reader = null;
		request.Method = StringResolver.GetString(-128620336);
		request.UserAgent = HttpFetcher.GetUserAgent();
		if (useCompression)
		{
			request.Headers.Add(HttpRequestHeader.AcceptEncoding, StringResolver.GetString(-128620348));
			request.AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate);
		}
		if (proxy != null)
		{
			request.Proxy = proxy;
		}
		if (cookies != null)
		{
			request.AllowAutoRedirect = false;
			request.CookieContainer = cookies;
		}
		try
		{
			response = (HttpWebResponse)request.GetResponse();
			reader = new StreamReader(response.GetResponseStream(), encoding);
			return reader.ReadToEnd();
		}
		catch (Exception ex)
		{
			if (returnError)
			{
				return ex.Message;
			}
			return string.Empty;
		}
		finally
		{
			if (reader != null)
			{
				reader.Close();
			}
			if (response != null)
			{
				response.Close();
			}
		}
	}

	/// <summary>
	/// Requests each location with auto-redirect off and stops at the first status other than 302
	/// or 301. Because redirectCount starts at 1 and the test increments after comparing, up to
	/// maxRedirects + 1 requests are made. With maxRedirects 2, the loop runs at counts 1, 2 and 3;
	/// if all three redirect, the returned value is the third Location, which was never requested.
	/// Exceptions are not caught.
	/// </summary>
	public static string FollowRedirects(string url, CookieContainer cookies, WebProxy proxy, NetworkCredential credentials, int maxRedirects)
	{
		int redirectCount = 1;
		int limit = maxRedirects;

		HttpWebRequest request;
		string location = url;
		do
		{
			RelaxUriParsing();
			request = (HttpWebRequest.Create(location) as HttpWebRequest);
			request.CookieContainer = cookies;
			request.AllowAutoRedirect = false;
			request.Proxy = proxy;
			request.Credentials = credentials;
			HttpWebResponse response = (request.GetResponse() as HttpWebResponse);
			response.Close();

			if (response.StatusCode != HttpStatusCode.Found && response.StatusCode != HttpStatusCode.MovedPermanently)
			{
				break;
			}
			location = response.Headers[StringResolver.GetString(-128620229)];
		}
		while (redirectCount++ <= limit);

		return location;
	}

	public static CookieContainer retrieveWebPageNoHistoryCookie(string url, CookieContainer cookies, WebProxy proxy, NetworkCredential credentials, int maxRedirects)
	{
		try
		{
			FollowRedirects(url, cookies, proxy, credentials, maxRedirects);
		}
		catch
		{
		}

		return cookies;
	}

	/// <summary>
	/// Makes one request without following redirects and reads the redirect's location header by
	/// name, as FollowRedirects does. It returns the text between two resolved markers, or empty on
	/// any failure.
	/// </summary>
	public static string GetRedirectLocation(string url, CookieContainer cookies, WebProxy proxy, NetworkCredential credentials)
	{
		try
		{
			RelaxUriParsing();
			HttpWebRequest request = (HttpWebRequest.Create(url) as HttpWebRequest);
			request.CookieContainer = cookies;
			request.AllowAutoRedirect = false;
			request.Proxy = proxy;
			request.Credentials = credentials;
			HttpWebResponse response = (request.GetResponse() as HttpWebResponse);
			response.Close();
			string header = response.Headers[StringResolver.GetString(-128620229)];
			return TextExtractor.ExtractBetween(header, StringResolver.GetString(-128620246), StringResolver.GetString(-128686981));
		}
		catch
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The body is encoded as ASCII, so any character outside ASCII is sent as '?'. Unlike the GET
	/// helpers, this method does not call RelaxUriParsing. The response is read with StreamReader's
	/// default UTF-8 detection and trimmed.
	/// </summary>
	public static string PostPage(string url, string postData, CookieContainer cookies, WebProxy proxy, bool returnError, bool useCompression)
	{
		url = url.Replace(StringResolver.GetString(-128670573), StringResolver.GetString(-128688033));
		url = url.Replace(StringResolver.GetString(-128620401), StringResolver.GetString(-128685209));
		HttpWebRequest request = (HttpWebRequest.Create(url) as HttpWebRequest);
		HttpWebResponse response = null;
		request.ContentType = StringResolver.GetString(-128620261);
		request.Method = StringResolver.GetString(-128620189);
		request.UserAgent = HttpFetcher.GetUserAgent();
		request.Accept = StringResolver.GetString(-128620322);
		request.Proxy = null;
		byte[] data = Encoding.ASCII.GetBytes(postData);
		if (useCompression)
		{
			request.Headers.Add(HttpRequestHeader.AcceptEncoding, StringResolver.GetString(-128620348));
			request.AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate);
		}
		if (proxy != null)
		{
			request.Proxy = proxy;
		}
		if (cookies != null)
		{
			request.AllowAutoRedirect = false;
			request.CookieContainer = cookies;
		}
		Stream requestStream = null;
		StreamReader reader = null;
		try
		{
			// ContentLength has to be set before GetRequestStream, and the whole body is written
			// before GetResponse.
			request.ContentLength = (long)data.Length;
			requestStream = request.GetRequestStream();
			requestStream.Write(data, 0, data.Length);
			WebResponse webResponse = request.GetResponse();
			if (webResponse == null)
			{
				return string.Empty;
			}
			reader = new StreamReader(webResponse.GetResponseStream());
			return reader.ReadToEnd().Trim();
		}
		catch (Exception ex)
		{
			if (returnError)
			{
				return ex.Message;
			}
			return string.Empty;
		}
		finally
		{
			if (reader != null)
			{
				reader.Close();
			}
			if (response != null)
			{
				response.Close();
			}
			if (requestStream != null)
			{
				requestStream.Close();
			}
		}
	}

	/// <summary>
	/// Downloads the image fully into memory, sending the referer under a resolved header name, and
	/// decodes it as a Bitmap. The MemoryStream stays open because a GDI+ bitmap needs its source
	/// stream for as long as it lives. Any failure, including bytes that are not an image, returns
	/// null.
	/// </summary>
	public static Image DownloadImage(string url, WebProxy proxy, string referer)
	{
		try
		{
			WebClient client = new WebClient();
			client.Headers.Add(StringResolver.GetString(-128620178), referer);
			client.Proxy = null;
			if (proxy != null)
			{
				client.Proxy = proxy;
			}
			byte[] data = client.DownloadData(new Uri(url));
			MemoryStream stream = new MemoryStream(data);
			return new Bitmap(stream);
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Downloads directly to filePath and returns a resolved success string. On error it returns
	/// the message or empty, depending on returnError.
	/// </summary>
	public static string SaveFile(string filePath, string url, WebProxy proxy, bool returnError, string referer)
	{
		WebClient client = new WebClient();
		client.Headers.Add(StringResolver.GetString(-128620178), referer);
		client.Proxy = null;
		if (proxy != null)
		{
			client.Proxy = proxy;
		}
		try
		{
			client.DownloadFile(url, filePath);
			return StringResolver.GetString(-128694883);
		}
		catch (Exception ex)
		{
			if (returnError)
			{
				return ex.Message;
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// Resumes a partial download by sending the size already on disk as the Range start and
	/// appending the response to the file. It returns the resolved success string when the file
	/// reaches the expected length, a different resolved string when the stream ends early, and the
	/// message or empty on error.
	/// </summary>
	public static string ResumeDownload(string filePath, string url, WebProxy proxy, bool returnError, string referer)
	{
		Stream fileStream = null;
		Stream responseStream = null;
		HttpWebResponse response = null;

		try
		{
			// Everything from the last resolved marker onward is cut off the URL before the
			// request.
			if (url.Contains(StringResolver.GetString(-128699058)))
			{
				int anchorIndex = url.LastIndexOf(StringResolver.GetString(-128699058));
				int anchorLength = url.Length - anchorIndex;
				url = url.Remove(anchorIndex, anchorLength);
			}

			int existingLength = 0;
			FileInfo fileInfo = new FileInfo(filePath);
			if (fileInfo.Exists)
			{
				// A file longer than int.MaxValue bytes makes Convert.ToInt32 throw, and the catch
				// below handles it.
				existingLength = Convert.ToInt32(fileInfo.Length);
			}
			Uri uri = new Uri(url);
			try
			{
				if (url.ToLower().Contains(StringResolver.GetString(-128620310)))
				{
					ResetUriFlags(uri);
				}
			}
			catch
			{
			}
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.Proxy = null;
			if (proxy != null)
			{
				request.Proxy = proxy;
			}
			request.Referer = referer;
			request.UserAgent = GetUserAgent();
			request.AddRange(existingLength);
			request.Timeout = 30000;
			response = (HttpWebResponse)request.GetResponse();
			if (response.StatusCode != HttpStatusCode.PartialContent)
			{
				existingLength = 0;
			}
			long contentLength = response.ContentLength;
			responseStream = response.GetResponseStream();
			responseStream.ReadTimeout = 30000;
			// A missing or empty file, or a response that is not partial content, is written fresh;
			// otherwise new bytes are appended after the existing ones.
			if (existingLength == 0)
			{
				fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
			}
			else
			{
				fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.None);
			}
			int bytesRead = 0;
			byte[] buffer = new byte[4096];
			// ContentLength is -1 when the server sends none; then the response is read to its end.
			// With 1000 bytes on disk and a 500-byte response, totalLength is 1500, and reading
			// continues until the file holds 1500 bytes.
			long totalLength = contentLength + existingLength;
			if (contentLength == -1L)
			{
				while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
				{
					fileStream.Write(buffer, 0, bytesRead);
				}
			}
			else
			{
				while (fileStream.Length < totalLength)
				{
					// Read returns 0 when the connection closes before the target length. The
					// partial file stays on disk, so a later call can resume from it.
					bytesRead = responseStream.Read(buffer, 0, buffer.Length);
					if (bytesRead > 0)
					{
						fileStream.Write(buffer, 0, bytesRead);
					}
					else
					{
						return StringResolver.GetString(-128709053);
					}
				}
			}
			return StringResolver.GetString(-128694883);
		}
		catch (Exception ex)
		{
			// An exception whose message contains the resolved text counts as success, and this
			// check runs before returnError is looked at.
			if (ex.Message.Contains(StringResolver.GetString(-128620200)))
			{
				return StringResolver.GetString(-128694883);
			}
			if (returnError)
			{
				return ex.Message;
			}
			return string.Empty;
		}
		finally
		{
			// On every path, the response stream, the file, and then the response are closed, in
			// that order.
			if (responseStream != null)
			{
				responseStream.Close();
			}
			if (fileStream != null)
			{
				fileStream.Close();
			}
			if (response != null)
			{
				response.Close();
			}
		}
	}
}
