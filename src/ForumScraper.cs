/*
 * Scrapes one site through a chain of page fetches. GetItems downloads a listing page and turns
 * each regex match into a Chapter with a URL and a title. FillDetails downloads one chapter's page
 * and fills in its genres, author, summary, status, cover and link list. GetDownloadLinks
 * downloads one linked page and hands the page URLs found there to a ChapterFetcher. Every
 * pattern, marker and prefix comes from StringResolver. Failures are reported through ErrorLog or
 * signalled by returning null or an empty string.
 */
#region 引用命名空间

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

#endregion

public sealed class ForumScraper : SiteScraper3
{
    /// <summary>
    /// The SaveCookies value set here is passed to every download below, so changing it changes the
    /// behaviour of all three page fetches.
    /// </summary>
    public ForumScraper()
    {
        this.SiteName = StringResolver.GetString(-128683452);
        this.ReferrerUrl = StringResolver.GetString(-128683339);
        this.BaseUrl = StringResolver.GetString(-128683346);
        this.SaveCookies = true;
        this.FollowRedirects = true;
    }

    public override System.Collections.Generic.List<Chapter> GetItems()
    {
        string html = HttpFetcher.DownloadPage(StringResolver.GetString(-128683377), null, SiteSettings.Proxy, false, this.SaveCookies);
        // 如果访问失败，退出。
        if (html == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128683304));
            return null;
        }
        try
        {
            System.Collections.Generic.List<Chapter> items = new System.Collections.Generic.List<Chapter>();
            // Only the text between the two markers is matched, so links elsewhere on the page
            // never become items.
            html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128684568), StringResolver.GetString(-128684601));
            string pattern = StringResolver.GetString(-128684483);
            Regex regex = new Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (System.Text.RegularExpressions.Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                Chapter item = new Chapter();
                // Group 1 is a path that is made absolute with the same resolved prefix used for
                // chapter and page links. Group 2 is the title, which is HTML-decoded and then
                // trimmed.
                item.Url(StringResolver.GetString(-128683227) + match.Groups[1].Value.Trim());
                item.Title(System.Web.HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                items.Add(item);
            }
            return items;
        }
        catch
        {
            // A parsing failure returns null, the same as a failed download, so callers can tell
            // the two apart only by the message shown.
            ErrorLog.ShowMessage(StringResolver.GetString(-128683259));
            return null;
        }
    }

    /// <summary>
    /// Returns null when the download or the parsing fails. When the page contains
    /// Constants.Setting26, it returns the same chapter with its title cleared, so callers can
    /// detect that case by the empty title. showErrors chooses between showing each message and
    /// only logging it.
    /// </summary>
    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        string html = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, this.SaveCookies);
        string message = string.Empty;
        if (html == string.Empty)
        {
            message = string.Format(StringResolver.GetString(-128687567), chapter.Title(), this.SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }
            return null;
        }
        if (html.Contains(Constants.Setting26))
        {
            message = string.Format(StringResolver.GetString(-128687608), chapter.Title(), this.SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }
            chapter.Title(string.Empty);
            return chapter;
        }
        try
        {
            chapter.Genres(this.GetGenres(html));
            chapter.Author(System.Web.HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(html, StringResolver.GetString(-128684471))).Trim());
            // The artist is copied from the author rather than read from the page.
            chapter.Artist(chapter.Author());
            // The steps run in this order: normalize separators, strip tags, then decode. Because
            // decoding comes last, entities such as &lt;b&gt; survive as text instead of being
            // stripped as tags.
            chapter.Summary(System.Web.HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128687275), StringResolver.GetString(-128687462))))).Trim());
            chapter.Status(System.Web.HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(html, StringResolver.GetString(-128684300))).Trim());
            chapter.CoverUrl(TextExtractor.MatchFirstGroup(html, StringResolver.GetString(-128684253)).Trim());
            // If NormalizeUrl returns null, the Count on the next line throws, and the catch below
            // turns that into a null result.
            chapter.Chapters(this.NormalizeUrl(html));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            message = string.Format(StringResolver.GetString(-128687005), chapter.Title(), this.SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }
            return null;
        }
        return chapter;
    }

    /// <summary>
    /// Appends group 1 of each match followed by a resolved separator, then removes the last two
    /// characters of the joined text. With no matches the text is empty, Substring(0, -2) throws,
    /// and the catch returns an empty string.
    /// </summary>
    public override string GetGenres(string e)
    {
        try
        {
            string result = string.Empty;
            string pattern = StringResolver.GetString(-128684168);
            Regex regex = new Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (System.Text.RegularExpressions.Match match = regex.Match(e); match.Success; match = match.NextMatch())
            {
                result = result + match.Groups[1] + StringResolver.GetString(-128685562);
            }
            return System.Web.HttpUtility.HtmlDecode(result.Substring(0, result.Length - 2)).Trim();

        }
        catch
        {
            return string.Empty;
        }
    }

    public override System.Collections.Generic.List<LinkItem> NormalizeUrl(string e)
    {
        try
        {
            // Matching is limited to the link block between the two markers.
            e = TextExtractor.ExtractBetween(e, StringResolver.GetString(-128684212), StringResolver.GetString(-128686936));
            System.Collections.Generic.List<LinkItem> links = new System.Collections.Generic.List<LinkItem>();
            string pattern = StringResolver.GetString(-128684119);
            Regex regex = new Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (System.Text.RegularExpressions.Match match = regex.Match(e); match.Success; match = match.NextMatch())
            {
                LinkItem link = new LinkItem();
                link.Url(System.Web.HttpUtility.HtmlDecode(StringResolver.GetString(-128683227) + match.Groups[1].Value.Trim()));
                // Groups 2 and 3 are trimmed and joined with no space between them, so "Ch 1" and
                // "Part" become "Ch 1Part".
                link.Title(System.Web.HttpUtility.HtmlDecode(match.Groups[2].Value.Trim() + match.Groups[3].Value.Trim()));
                links.Add(link);
            }
            // After reversing, the returned list runs opposite to the page order, so the first
            // link on the page comes last.
            links.Reverse();
            return links;
        }
        catch
        {
            return null;
        }
    }

    public override System.Collections.Generic.List<string> GetDownloadLinks(LinkItem e)
    {
        try
        {
            string html = HttpFetcher.DownloadPage(e.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
            // The start marker is checked before extraction because ExtractBetween starts from
            // that same marker.
            if (html == string.Empty || !html.Contains(StringResolver.GetString(-128684070)))
            {
                return null;
            }
            System.Collections.Generic.List<string> pagePaths = new System.Collections.Generic.List<string>();
            html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128684070), StringResolver.GetString(-128686677));
            string pattern = StringResolver.GetString(-128686523);
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match match;
            for (match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                pagePaths.Add(match.Groups[1].Value);
            }
            System.Collections.Generic.List<string> pageUrls = new System.Collections.Generic.List<string>();
            for (int index = 0; index < pagePaths.Count; index++)
            {
                // Each captured path is made absolute with the shared prefix, and the list of page
                // URLs goes to ChapterFetcher together with this scraper.
                pageUrls.Add(StringResolver.GetString(-128683227) + pagePaths[index]);
            }
            ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128683978), StringResolver.GetString(-128683999));
            return fetcher.FetchAll();
        }
        catch
        {
            // Any exception, including one escaping from FetchAll, yields null.
            return null;
        }
    }
}
