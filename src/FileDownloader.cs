/*
 * Downloads one URL to a local file on a background thread, retrying failed attempts and
 * optionally processing the saved file before reporting the outcome through the Completed
 * delegate. Start clears the cancel flag and runs DownloadLoop, which calls DownloadFile until it
 * returns a success text or the retry budget from SiteSettings runs out. DownloadFile resumes a
 * partly written file with an HTTP range request when the server answers 206, and reports every
 * outcome as a string instead of throwing. The cancelled flag is written by the caller's thread
 * and read by the worker between chunks and after each attempt.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

public sealed class FileDownloader
{
    private string url;
    private string filePath;
    private string referer;
    private int retryCount;
    /// <summary>
    /// Set by Cancel and cleared by Start; if it is set when an attempt succeeds, DownloadLoop ends
    /// without raising Completed.
    /// </summary>
    private bool cancelled;
    /// <summary>
    /// Invoked exactly once per run on the worker thread, without a null check, so it must be
    /// assigned before Start and handlers that touch controls have to marshal to the UI thread.
    /// </summary>
    public FileDownloader.DownloadFinishedHandler Completed;

    /// <summary>
    /// The fourth argument is stored as the retry count; the other three are kept exactly as given.
    /// </summary>
    public FileDownloader(string _url, string _savePath, string _refer, int _delay)
    {
        this.SetUrl(_url);
        this.SetFilePath(_savePath);
        this.SetReferer(_refer);
        this.SetRetryCount(_delay);
    }

    public bool GetCancelled()
    {
        return this.cancelled;
    }

    public void SetCancelled(bool value)
    {
        this.cancelled = value;
    }

    public int GetRetryCount()
    {
        return this.retryCount;
    }

    public void SetRetryCount(int value)
    {
        this.retryCount = value;
    }

    public string GetReferer()
    {
        return this.referer;
    }

    public void SetReferer(string value)
    {
        this.referer = value;
    }

    public string GetFilePath()
    {
        return this.filePath;
    }

    public void SetFilePath(string value)
    {
        this.filePath = value;
    }

    public string GetUrl()
    {
        return this.url;
    }

    public void SetUrl(string value)
    {
        this.url = value;
    }

    public void Cancel()
    {
        this.SetCancelled(true);
    }

    /// <summary>
    /// Returns at once: the work runs on a new background thread, which will not keep the process
    /// alive on exit.
    /// </summary>
    public void Start()
    {
        this.SetCancelled(false);
        Thread thread = new Thread(new ThreadStart(this.DownloadLoop));
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// With RetryAttempts at 2 the counter goes 2, 1, 0, -1, so the third failed attempt ends in
    /// Completed(false). A negative RetryAttempts setting never meets the stop test, so failed
    /// attempts repeat forever.
    /// </summary>
    private void DownloadLoop()
    {
        int num = SiteSettings.RetryAttempts;
        while (true)
        {
            string text = this.DownloadFile(this.GetFilePath(), this.GetUrl(), SiteSettings.Proxy, true, this.GetReferer());
            // Constants.Setting26 ends the loop like a success; only the exact success text can
            // trigger the cropping step below.
            if (text == "Download Completed" || text == Constants.Setting26)
            {
                if (this.GetCancelled())
                {
                    break;
                }
                // Cropping needs a real download, the crop setting, LicenseManager.IsUnlocked, and
                // a referer containing one of the two host fragments.
                if (text == "Download Completed" && SiteSettings.IsCropArtSiteImages && (this.GetReferer().Contains("artstation.") || this.GetReferer().Contains("gumroad.")) && LicenseManager.IsUnlocked)
                {
                    // The size class returned by the classifier decides how much is cut from the
                    // bottom of the image; a class with no branch leaves the file unchanged.
                    ImageType pDFPageSize = ImageClassifier.ClassifyImage(this.GetFilePath());
                    if (pDFPageSize == ImageType.Small)
                    {
                        ImageTools.CropFileBottom(this.GetFilePath(), 36);
                    }
                    if (pDFPageSize == ImageType.Medium)
                    {
                        ImageTools.CropFileBottom(this.GetFilePath(), 49);
                    }
                    else if (pDFPageSize == ImageType.Large)
                    {
                        ImageTools.CropFileBottom(this.GetFilePath(), 69);
                    }
                    else if (pDFPageSize == ImageType.ExtraLarge)
                    {
                        ImageTools.CropFileBottom(this.GetFilePath(), 89);
                    }
                }
                // flag marks the two font-site referers, whose files skip the RGB24 conversion,
                // the resize and the bottom crop; for other referers these run in that order on
                // the saved file.
                bool flag = false;
                if (this.GetReferer().Contains("dafont.".ToLower()) || this.GetReferer().Contains("1001fonts.".ToLower()))
                {
                    flag = true;
                }
                if (!flag && SiteSettings.IsConvertToRgb24)
                {
                    AppHelpers.ProcessFileOptionA(this.GetFilePath());
                }
                if (!flag && SiteSettings.ImageResize.X == 1)
                {
                    AppHelpers.ProcessFileOptionB(this.GetFilePath());
                }
                if (!flag && SiteSettings.ImageCropBottom.X == 1)
                {
                    AppHelpers.ProcessFileOptionC(this.GetFilePath());
                }
                // Raised only after every processing step has finished, so handlers see the final
                // file.
                this.Completed(this, this.GetUrl(), true);
                return;
            }
            else
            {
                num--;
                if (num < 0 && SiteSettings.RetryAttempts > -1)
                {
                    this.Completed(this, this.GetUrl(), false);
                    return;
                }
                // The pause follows only a failed attempt that still has retries left.
                Thread.Sleep(Constants.PollIntervalMs);
            }
        }
    }

    /// <summary>
    /// Returns "Download Completed", "Incomplete download", or on other errors the exception
    /// message when returnError is true and an empty string otherwise. DownloadLoop retries on
    /// every text except success and Setting26.
    /// </summary>
    private string DownloadFile(string localPath, string fileUrl, WebProxy proxy, bool returnError, string refererUrl)
    {
        Stream stream = null;
        Stream stream2 = null;
        HttpWebResponse httpWebResponse = null;
        string result;
        try
        {
            // Everything from the last "#<" to the end is cut before parsing, so "a/b.jpg#<x"
            // becomes "a/b.jpg".
            if (fileUrl.Contains("#<"))
            {
                int index = fileUrl.LastIndexOf("#<");
                int length = fileUrl.Length - index;
                fileUrl = fileUrl.Remove(index, length);
            }
            // num holds the bytes already on disk and becomes the range start; for .xml and .fqn
            // targets an existing copy is deleted so they are always fetched whole.
            int num = 0;
            FileInfo fileInfo = new FileInfo(localPath);
            if (fileInfo.Exists)
            {
                if (fileUrl.Contains(".xml") || fileUrl.Contains(".fqn"))
                {
                    fileInfo.Delete();
                }
                else
                {
                    // A file longer than Int32.MaxValue bytes makes this conversion throw, and the
                    // catch turns that into an error text.
                    num = Convert.ToInt32(fileInfo.Length);
                }
            }
            Uri uri = new Uri(fileUrl);
            // A failure while adjusting the URI for this one host is ignored so that the request
            // still goes out.
            try
            {
                if (fileUrl.ToLower().Contains("style.datawrapper."))
                {
                    HttpFetcher.ResetUriFlags(uri);
                }
            }
            catch
            {
            }
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            // Clearing the proxy first means no default proxy is used unless one is passed in.
            httpWebRequest.Proxy = null;
            if (proxy != null)
            {
                httpWebRequest.Proxy = proxy;
            }
            httpWebRequest.Referer = refererUrl;
            httpWebRequest.Timeout = 60000;
            httpWebRequest.Accept = "*/*";
            if (!fileUrl.Contains("artstation.com/projects/"))
            {
                httpWebRequest.UserAgent = HttpFetcher.GetUserAgent();
            }
            // A range starting at num is requested except for gumroad and .xml/.fqn URLs; with num
            // at 0 it asks for the whole file.
            if (!fileUrl.Contains("gumroad") && !fileUrl.Contains(".xml") && !fileUrl.Contains(".fqn"))
            {
                httpWebRequest.AddRange(num);
            }
            httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            long contentLength = httpWebResponse.ContentLength;
            stream2 = httpWebResponse.GetResponseStream();
            stream2.ReadTimeout = 60000;
            // Any status other than 206 means the full body is coming, so the offset is dropped
            // and the file is recreated instead of appended to.
            if (httpWebResponse.StatusCode != HttpStatusCode.PartialContent)
            {
                num = 0;
            }
            if (num == 0)
            {
                stream = new FileStream(localPath, FileMode.Create, FileAccess.Write, FileShare.None);
            }
            else
            {
                stream = new FileStream(localPath, FileMode.Append, FileAccess.Write, FileShare.None);
            }
            int num2 = 0;
            byte[] buffer = new byte[4096];
            // Expected final file size: 1000 bytes on disk plus a 500-byte partial body gives
            // 1500, and copying stops once the file reaches it.
            long num3 = contentLength + (long)num;
            // Without a Content-Length (-1) the body is copied until the stream ends. Otherwise a
            // zero read before the expected size returns "Incomplete download", and the next
            // attempt resumes from the new file length.
            if (contentLength == -1L)
            {
                while ((num2 = stream2.Read(buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, num2);
                    // Breaking on cancel still reports success; DownloadLoop then sees the flag
                    // and stops.
                    if (this.GetCancelled())
                    {
                        break;
                    }
                }
            }
            else
            {
                while (stream.Length < num3)
                {
                    num2 = stream2.Read(buffer, 0, buffer.Length);
                    if (num2 <= 0)
                    {
                        result = "Incomplete download";
                        return result;
                    }
                    stream.Write(buffer, 0, num2);
                    if (this.GetCancelled())
                    {
                        break;
                    }
                }
            }
            result = "Download Completed";
        }
        catch (Exception ex)
        {
            // Timeouts are recognised by their English message text and reported as incomplete, so
            // they are retried.
            if (ex.Message.Contains("The operation has timed out"))
            {
                result = "Incomplete download";
            }
            else if (returnError)
            {
                result = ex.Message;
            }
            else
            {
                result = string.Empty;
            }
        }
        finally
        {
            // Both streams and the response are closed on every path, the early incomplete return
            // included, so the partial file is flushed before a later attempt appends to it.
            if (stream2 != null)
            {
                stream2.Close();
            }
            if (stream != null)
            {
                stream.Close();
            }
            if (httpWebResponse != null)
            {
                httpWebResponse.Close();
            }
        }
        return result;
    }

    /// <summary>
    /// The url argument is the stored URL, before any "#&lt;" suffix was trimmed.
    /// </summary>
    public delegate void DownloadFinishedHandler(FileDownloader sender, string url, bool success);
}
