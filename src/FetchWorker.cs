/*
 * Fetches one page on a background thread and hands the result to Callback. Run downloads the URL
 * through HttpFetcher with the stored cookies, refreshing the cookies and refetching when the page
 * shows a certain marker. It retries until the page contains the success marker or
 * SiteSettings.RetryAttempts runs out. Callback receives the whole page, the pattern's extracted
 * text, or an empty string on failure. LabelHolder and TitleHolder are plain mutable string
 * wrappers.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Net;
using System.Windows.Forms;
using System.Threading;

public sealed class LabelHolder
{
    private String value = "";
    public LabelHolder(String value)
    {
        SetValue(value);
    }

    public String GetValue() { return value; }
    public void SetValue(String value)
    {
        this.value = value;
    }

}

public sealed class TitleHolder
{
    private String value = "";
    public TitleHolder(String value)
    {
        SetValue(value);
    }

    public String GetValue() { return value; }
    public void SetValue(String value)
    {
        this.value = value;
    }

}

public sealed class FetchWorker
{
    private String successMarker = "";
    private String extractPattern = "";
    private String url = "";
    private int retryCount = -1;
    private Boolean useCache = false;
    /// <summary>
    /// Guards replacement of the cookie container, which Run may swap in the middle of its loop.
    /// </summary>
    private readonly Object cookieLock = new Object();
    private CookieContainer cookies = new CookieContainer();
    public delegate void CompletedHandler(FetchWorker sender, String result);
    public CompletedHandler Callback;
    private Thread worker;

    public FetchWorker(String successMarker, String extractPattern, String url, int retryCount, Boolean useCache, CookieContainer cookies)
    {
        SetSuccessMarker(successMarker);
        SetExtractPattern(extractPattern);
        SetUrl(url);
        SetRetryCount(retryCount);
        SetUseCache(useCache);
        SetCookies(cookies);
    }

    public CookieContainer GetCookies()
    {
        return cookies;
    }
    public void SetCookies(CookieContainer cookies)
    {
        lock (cookieLock)
        {
            this.cookies = cookies;
        }
    }
    public Boolean GetUseCache() { return useCache; }
    public void SetUseCache(Boolean useCache)
    {
        this.useCache = useCache;
    }
    public int GetRetryCount() { return retryCount; }
    public void SetRetryCount(int retryCount)
    {
        this.retryCount = retryCount;
    }
    public String GetUrl() { return url; }
    public void SetUrl(String url)
    {
        this.url = url;
    }
    public String GetExtractPattern() { return extractPattern; }
    public void SetExtractPattern(String extractPattern)
    {
        this.extractPattern = extractPattern;
    }
    public String GetSuccessMarker() { return successMarker; }
    public void SetSuccessMarker(String successMarker)
    {
        this.successMarker = successMarker;
    }

    public void Start()
    {
        worker = new Thread(new ThreadStart(Run));
        worker.IsBackground = true;
        worker.Start();
    }

    public void Run()
    {
        // With RetryAttempts 2, the page is fetched up to three times, pausing PollIntervalMs
        // between tries. A value of -1 skips the countdown, so fetching repeats until the marker
        // appears.
        int attempts = SiteSettings.RetryAttempts;
        String result = String.Empty;
        String html;
        Boolean found = false;
        while (true)
        {
            // When the URL contains a fixed marker, cookies are dropped and part of the URL is
            // replaced before fetching.
            if (GetUrl().Contains(StringResolver.GetString(-128652641)))
            {
                SetCookies(null);
                SetUrl(GetUrl().Replace(StringResolver.GetString(-128652657), StringResolver.GetString(-128699819)));
            }
            html = HttpFetcher.DownloadPage(GetUrl(), GetCookies(), SiteSettings.Proxy, false, GetUseCache());
            // A page containing another marker triggers a fresh cookie retrieval and one refetch
            // within the same attempt.
            if (html.Contains(StringResolver.GetString(-128652552)))
            {
                SetCookies(HttpFetcher.retrieveWebPageNoHistoryCookie(GetUrl(), GetCookies(), SiteSettings.Proxy, null, 2));
                html = HttpFetcher.DownloadPage(GetUrl(), GetCookies(), SiteSettings.Proxy, false, GetUseCache());
            }
            // An empty success marker matches any non-empty page, since String.Contains with an
            // empty string returns true.
            if (html != String.Empty && html.Contains(GetSuccessMarker()))
            {
                found = true;
                break;
            }
            if (attempts != -1)
            {
                attempts--;
                if (attempts < 0)
                {
                    break;
                }
                System.Threading.Thread.Sleep(Constants.PollIntervalMs);
            }
        }
        if (found)
        {
            // An empty extract pattern returns the whole page; otherwise
            // TextExtractor.MatchFirstGroup picks the result.
            if (GetExtractPattern() == String.Empty)
            {
                result = html;
            }
            else
            {
                result = TextExtractor.MatchFirstGroup(html, GetExtractPattern());
            }
        }
        // Runs on the worker thread with no null check, so Callback must be set before Start.
        Callback(this, result);
    }

    /// <summary>
    /// Suspends only when the state is exactly Background, meaning a background thread with no
    /// other flag such as WaitSleepJoin set.
    /// </summary>
    public void Suspend()
    {
        if (worker != null && worker.ThreadState == System.Threading.ThreadState.Background)
        {
            worker.Suspend();
        }
    }

    /// <summary>
    /// Starts a thread that was never started, or resumes one whose state includes Suspended or
    /// SuspendRequested. Other states are left alone.
    /// </summary>
    public void Resume()
    {
        if (worker != null)
        {
            if (worker.ThreadState == System.Threading.ThreadState.Unstarted)
            {
                worker.Start();
            }
            else if ((worker.ThreadState & (System.Threading.ThreadState.Suspended | System.Threading.ThreadState.SuspendRequested)) != 0)
            {
                worker.Resume();
            }
        }
    }

}
