/*
 * Scrapes one site's title list, title pages and page-image links, rewriting URLs against a base
 * address that is itself downloaded once and cached in baseUrl. GetItems lists titles, FillDetails
 * checks a title page and fills its chapter list through GetChapterLinks, and GetDownloadLinks
 * turns a chapter page into image URLs through ChapterFetcher. ReplaceBaseUrl and GetBaseUrl share
 * the cache, so whichever runs first triggers the download. Only GetDownloadLinks sends the preset
 * cookies; every other request passes null for them.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class CookieScraper : SiteScraper3
{
    /// <summary>
    /// Cached text of the downloaded base address. Empty means not fetched yet, so an empty
    /// download result is not kept and is fetched again on the next call.
    /// </summary>
    private string baseUrl = string.Empty;

    public CookieScraper()
    {
        SiteName = StringResolver.GetString(-128693666);
        ReferrerUrl = StringResolver.GetString(-128651673);
        BaseUrl = StringResolver.GetString(-128651686);
        SaveCookies = true;
        // The three cookies share name, value and path and differ only in the domain argument; the
        // first uses the same resolved string as ReferrerUrl. They are sent only by
        // GetDownloadLinks, the one request that passes Cookies.
        Cookies.Add(new Cookie(StringResolver.GetString(-128651600), StringResolver.GetString(-128688041), StringResolver.GetString(-128688033), StringResolver.GetString(-128651673)));
        Cookies.Add(new Cookie(StringResolver.GetString(-128651600), StringResolver.GetString(-128688041), StringResolver.GetString(-128688033), StringResolver.GetString(-128651587)));
        Cookies.Add(new Cookie(StringResolver.GetString(-128651600), StringResolver.GetString(-128688041), StringResolver.GetString(-128688033), StringResolver.GetString(-128651631)));
    }

    /// <summary>
    /// Replaces every match of a fixed pattern in url with the cached base text, downloading that
    /// text first if the cache is empty. GetItems applies the same pattern with the static BaseUrl
    /// string, so stored URLs are rewritten here again before each request.
    /// </summary>
    public string ReplaceBaseUrl(string url)
    {
        if (baseUrl == string.Empty)
        {
            baseUrl = HttpFetcher.DownloadPage(StringResolver.GetString(-128651641), null, SiteSettings.Proxy, false, SaveCookies);
        }

        return Regex.Replace(url, StringResolver.GetString(-128651468), baseUrl);
    }

    /// <summary>
    /// Same lazy fetch as ReplaceBaseUrl, returning the raw cached text. GetChapterLinks calls it
    /// both to build its regex and to prefix each link.
    /// </summary>
    public string GetBaseUrl()
    {
        if (baseUrl == string.Empty)
        {
            baseUrl = HttpFetcher.DownloadPage(StringResolver.GetString(-128651641), null, SiteSettings.Proxy, false, SaveCookies);
        }

        return baseUrl;
    }

    public override List<Chapter> GetItems()
    {
        var list = new List<Chapter>();
        var text = string.Empty;
        try
        {
            // The listing URL goes through ReplaceBaseUrl, so this call can trigger the base
            // download.
            text = HttpFetcher.DownloadPage(ReplaceBaseUrl(StringResolver.GetString(-128651477)), null, SiteSettings.Proxy, false, SaveCookies);
            if (text == string.Empty)
            {
                ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
                return null;
            }

            var pattern = StringResolver.GetString(-128651511);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (var match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                var chapter = new Chapter();
                // Group 1 is the title URL and group 2 its title. The URL is decoded, then its
                // pattern match is replaced with the string assigned to BaseUrl in the constructor
                // rather than with the downloaded base.
                chapter.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
                chapter.Url(Regex.Replace(chapter.Url(), StringResolver.GetString(-128651468), StringResolver.GetString(-128651686)));
                chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                list.Add(chapter);
            }

            return list;
        }
        catch
        {
            // Any exception during download or parsing shows one message and yields null rather
            // than a partial list.
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        // This page is fetched only to detect an empty result and the Setting26 text. Its content
        // is not parsed, because the chapter list comes from a second request in GetChapterLinks.
        var text = HttpFetcher.DownloadPage(ReplaceBaseUrl(chapter.Url()), null, SiteSettings.Proxy, true, SaveCookies);
        var text2 = string.Empty;
        if (text == string.Empty)
        {
            text2 = string.Format(StringResolver.GetString(-128687567), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text2);
            }
            else
            {
                ErrorLog.ShowMessage(text2);
            }

            return null;
        }

        // Returning the chapter with a blank title, instead of null, lets callers tell this case
        // apart from a failed download.
        if (text.Contains(Constants.Setting26))
        {
            text2 = string.Format(StringResolver.GetString(-128687608), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text2);
            }
            else
            {
                ErrorLog.ShowMessage(text2);
            }

            chapter.Title(string.Empty);
            return chapter;
        }

        try
        {
            chapter.Author(string.Empty);
            chapter.Artist(string.Empty);
            chapter.Genres(string.Empty);
            chapter.Summary(string.Empty);
            chapter.Status(string.Empty);
            chapter.CoverUrl(Constants.DefaultCoverUrl);
            // GetChapterLinks returns null on failure, and reading Count on null throws. That
            // failure therefore lands in the catch below, and FillDetails returns null.
            chapter.Chapters(GetChapterLinks(chapter));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            text2 = string.Format(StringResolver.GetString(-128687005), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text2);
            }
            else
            {
                ErrorLog.ShowMessage(text2);
            }

            return null;
        }

        return chapter;
    }

    /// <summary>
    /// Not used on this scraper's path; it always returns an empty list.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string source)
    {
        return new List<LinkItem>();
    }

    private List<LinkItem> GetChapterLinks(Chapter chapter)
    {
        try
        {
            // Uses the stored URL directly, not ReplaceBaseUrl, with a fixed suffix appended.
            var text = chapter.Url() + StringResolver.GetString(-128651336);
            var text2 = HttpFetcher.DownloadPage(text, null, SiteSettings.Proxy, true, SaveCookies);
            if (text2 == string.Empty)
            {
                ErrorLog.ShowMessage(string.Format(StringResolver.GetString(-128687567), chapter.Title(), SiteName));
                return null;
            }

            var list = new List<LinkItem>();
            // The downloaded base text sits between two pattern pieces, so only links that contain
            // that exact text match.
            var pattern = StringResolver.GetString(-128651352) + GetBaseUrl() + StringResolver.GetString(-128651382);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (var match = regex.Match(text2); match.Success; match = match.NextMatch())
            {
                var link = new LinkItem();
                link.Url(HttpUtility.HtmlDecode(GetBaseUrl() + StringResolver.GetString(-128651207) + match.Groups[1].Value.Trim()));
                // The title is groups 2 and 3 joined before decoding and trimming; for example
                // "Ch. 5" and " Part" give "Ch. 5 Part".
                link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value + match.Groups[3].Value).Trim());
                list.Add(link);
            }

            return list;
        }
        catch
        {
            // Any exception yields null, which FillDetails turns into its parse-failure message
            // through the Count read.
            return null;
        }
    }

    public override List<string> GetDownloadLinks(LinkItem link)
    {
        try
        {
            // This is the only request in the class that sends Cookies. A page without the marker
            // string is treated as unusable and gives null.
            var text = HttpFetcher.DownloadPage(link.Url(), Cookies, SiteSettings.Proxy, false, SaveCookies);
            if (text == string.Empty || !text.Contains(StringResolver.GetString(-128651225)))
            {
                return null;
            }

            var list = new List<string>();
            var pattern = StringResolver.GetString(-128651248);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (var match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                list.Add(match.Groups[1].Value);
            }

            var list2 = new List<string>();
            for (var i = 0; i < list.Count; i++)
            {
                // Each captured value becomes link URL + separator + value, so three matches give
                // three page URLs in match order.
                list2.Add(link.Url() + StringResolver.GetString(-128688033) + list[i]);
            }

            // ChapterFetcher receives this scraper, the page URLs and two resolved strings, and
            // its FetchAll result is returned unchanged.
            var fetcher = new ChapterFetcher(this, list2, StringResolver.GetString(-128651182), StringResolver.GetString(-128651175));
            return fetcher.FetchAll();
        }
        catch
        {
            return null;
        }
    }
}
