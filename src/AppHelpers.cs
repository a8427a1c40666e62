using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public static class AppHelpers
{
    public static int TempFolderCounter = 0;
    /// <summary>
    /// Random is not thread-safe, so every draw happens inside a lock on this instance.
    /// LoadScrapers reuses the same object as its lock, so random draws and the one-time scraper
    /// build share a single lock.
    /// </summary>
    private static Random random = new Random();
    /// <summary>
    /// Stays null until LoadScrapers finishes. After that it is never replaced.
    /// </summary>
    private static List<SiteScraper3> scrapers = null;

    /// <summary>
    /// max is exclusive. For example, GetRandom(1, 4) returns 1, 2 or 3.
    /// </summary>
    public static int GetRandom(int min, int max)
    {
        lock (random)
        {
            return random.Next(min, max);
        }
    }

    public static List<SiteScraper3> GetScrapers()
    {
        LoadScrapers();
        return scrapers;
    }

    /// <summary>
    /// The null check runs inside the lock, so concurrent first callers build the list only once.
    /// The field is assigned only after every entry has been added, so no caller ever sees a partly
    /// filled list.
    /// </summary>
    public static void LoadScrapers()
    {
        lock (random)
        {
            if (scrapers != null)
            {
                return;
            }
            // Order matters. FindScraper returns the first scraper whose host matches, so an
            // earlier entry wins when two scrapers share a host.
            List<SiteScraper3> list = new List<SiteScraper3>();
            AddScraper(list, delegate () { return new AlphabetIndexSource(); });
            AddScraper(list, delegate () { return new AltChapterSource(); });
            AddScraper(list, delegate () { return new AltComicSiteScraper(); });
            AddScraper(list, delegate () { return new AltSiteScraper(); });
            AddScraper(list, delegate () { return new ArchiveSiteScraper(); });
            AddScraper(list, delegate () { return new BoardScraper(); });
            AddScraper(list, delegate () { return new BookSiteScraper(); });
            AddScraper(list, delegate () { return new CatalogScraper(); });
            AddScraper(list, delegate () { return new ChapterSource(); });
            AddScraper(list, delegate () { return new ComicSiteScraper(); });
            AddScraper(list, delegate () { return new ComicSiteScraper2(); });
            AddScraper(list, delegate () { return new ContentProvider(); });
            AddScraper(list, delegate () { return new CookieScraper(); });
            AddScraper(list, delegate () { return new DirectListingSource(); });
            AddScraper(list, delegate () { return new DualFeedSource(); });
            AddScraper(list, delegate () { return new EncodingScraper(); });
            AddScraper(list, delegate () { return new FilteredListingSource(); });
            AddScraper(list, delegate () { return new ForumListingProvider(); });
            AddScraper(list, delegate () { return new ForumScraper(); });
            AddScraper(list, delegate () { return new ForumScraper2(); });
            AddScraper(list, delegate () { return new ForumScraper3(); });
            AddScraper(list, delegate () { return new GalleryScraper(); });
            AddScraper(list, delegate () { return new GalleryScraper2(); });
            AddScraper(list, delegate () { return new HtmlAgilitySite(); });
            AddScraper(list, delegate () { return new IndexScraper(); });
            AddScraper(list, delegate () { return new ListingScraper(); });
            AddScraper(list, delegate () { return new ListingSite(); });
            AddScraper(list, delegate () { return new MangaSiteScraper(); });
            AddScraper(list, delegate () { return new MirrorListingProvider(); });
            AddScraper(list, delegate () { return new PagedScraper(); });
            AddScraper(list, delegate () { return new PaginatedSource(); });
            AddScraper(list, delegate () { return new ReaderSiteScraper(); });
            AddScraper(list, delegate () { return new RegexSite(); });
            AddScraper(list, delegate () { return new ShopScraper(); });
            AddScraper(list, delegate () { return new SiteAdapterOne(); });
            AddScraper(list, delegate () { return new SiteAdapterTwo(); });
            AddScraper(list, delegate () { return new SiteScraper(); });
            AddScraper(list, delegate () { return new SiteScraper2(); });
            AddScraper(list, delegate () { return new SiteScraperFour(); });
            AddScraper(list, delegate () { return new SiteScraperOne(); });
            AddScraper(list, delegate () { return new SiteScraperThree(); });
            AddScraper(list, delegate () { return new SiteScraperTwo(); });
            scrapers = list;
        }
    }

    /// <summary>
    /// If a constructor throws, the exception is swallowed and that scraper is left out, so one
    /// failing site does not stop the others from loading.
    /// </summary>
    private static void AddScraper(List<SiteScraper3> list, Func<SiteScraper3> create)
    {
        try
        {
            list.Add(create());
        }
        catch
        {
        }
    }

    private static string GetHost(string url)
    {
        Uri uri;
        if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri))
        {
            return string.Empty;
        }
        string host = uri.Host.ToLower();
        if (host.StartsWith("www."))
        {
            host = host.Substring(4);
        }
        return host;
    }

    /// <summary>
    /// The early return on an empty host matters. Without it, an unparsable URL would match any
    /// scraper whose ReferrerUrl or BaseUrl also fails to parse, because both sides would be empty.
    /// ReferrerUrl is compared before BaseUrl.
    /// </summary>
    public static SiteScraper3 FindScraper(string url)
    {
        string host = GetHost(url);
        if (host == string.Empty)
        {
            return null;
        }
        foreach (SiteScraper3 site in GetScrapers())
        {
            if (host == GetHost(site.ReferrerUrl) || host == GetHost(site.BaseUrl))
            {
                return site;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns an empty string, not null, when no scraper matches the URL.
    /// </summary>
    public static string GetSiteName(string url)
    {
        SiteScraper3 site = FindScraper(url);
        if (site == null)
        {
            return string.Empty;
        }
        return site.SiteName;
    }

    /// <summary>
    /// Uses an exact, case-sensitive comparison with SiteName and returns the first match, or null
    /// if there is none.
    /// </summary>
    public static SiteScraper3 GetSiteFolder(string siteName)
    {
        foreach (SiteScraper3 site in GetScrapers())
        {
            if (site.SiteName == siteName)
            {
                return site;
            }
        }
        return null;
    }

    /// <summary>
    /// Splits on both CRLF and LF and drops empty lines. When nothing is left it returns null
    /// instead of an empty array, so callers must check for null.
    /// </summary>
    public static string[] SplitLines(string text)
    {
        string[] lines = text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        if (lines.Length == 0)
        {
            return null;
        }
        return lines;
    }

    public static void OnDialogShown()
    {
    }

    /// <summary>
    /// True for any non-null site.
    /// </summary>
    public static bool HasViewer(SiteScraper3 site)
    {
        return site != null;
    }

    public static void GetLocation(string folder)
    {
        // Wraps the folder in quotes so that a path containing spaces reaches the viewer as a
        // single argument.
        Process.Start(SiteSettings.ExternalViewerPath, "\"" + folder + "\"");
    }

    public static string GetSalt()
    {
        return string.Empty;
    }

    /// <summary>
    /// For example, ["a", "b"] becomes "a, b".
    /// </summary>
    public static string JoinNames(List<string> names)
    {
        return string.Join(", ", names.ToArray());
    }

    /// <summary>
    /// Writes folder + ".html" beside the folder, not inside it, with img sources written as
    /// "folderName/file". The page therefore shows the images only while it stays next to that
    /// folder.
    /// </summary>
    public static void WriteHtml(string folder, string name)
    {
        string[] files = Directory.GetFiles(folder);
        // Uses the default string order, not numeric order, so "10.jpg" comes before "2.jpg".
        Array.Sort(files);
        string folderName = Path.GetFileName(folder);
        StringBuilder html = new StringBuilder();
        // The title is HTML-encoded and each path segment is percent-escaped, so names containing
        // spaces, ampersands or quotes do not break the markup.
        html.Append("<html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(name) + "</title></head><body style=\"text-align:center\">\r\n");
        foreach (string file in files)
        {
            html.Append("<img src=\"" + Uri.EscapeDataString(folderName) + "/" + Uri.EscapeDataString(Path.GetFileName(file)) + "\"><br>\r\n");
        }
        html.Append("</body></html>");
        FileHelper.WriteFile(folder + ".html", html.ToString());
    }

    /// <summary>
    /// Conversion failures are ignored here. The B and C variants let exceptions reach the caller.
    /// </summary>
    public static void ProcessFileOptionA(string path)
    {
        try
        {
            ImageTools.ConvertFileToRgb24(path);
        }
        catch
        {
        }
    }

    public static void ProcessFileOptionB(string path)
    {
        // Builds a rectangle at the origin with the configured width and height.
        ImageTools.ResizeFile(path, new Rectangle(0, 0, SiteSettings.ImageResize.Width, SiteSettings.ImageResize.Height));
    }

    public static void ProcessFileOptionC(string path)
    {
        // Only the Y value of the configured crop setting is passed.
        ImageTools.CropFileBottom(path, SiteSettings.ImageCropBottom.Y);
    }

    public static string ResolveText(string text)
    {
        return Regex.Replace(text, @"\\u([0-9a-fA-F]{4})", delegate (Match match) { return ((char)Convert.ToInt32(match.Groups[1].Value, 16)).ToString(); });
    }
}
