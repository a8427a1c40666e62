/*
 * Reads a single listing page into a catalogue, fills one title from its page, and resolves a
 * chapter's pages into download links through ChapterFetcher. Every URL built here, whether for
 * titles, chapters or pages, starts with the same fixed prefix. FillDetails pulls each text field
 * from between markers and strips tags. It then calls NormalizeUrl on the page it already fetched
 * to collect chapter links in page order.
 */
using System;
using System.Collections.Generic;
using System.Web;

public sealed class FilteredListingSource : SiteScraper3
{
    public FilteredListingSource()
    {
        this.SiteName = StringResolver.GetString(-128681023);
        this.ReferrerUrl = StringResolver.GetString(-128673707);
        this.SaveCookies = true;
    }

    /// <summary>
    /// One request produces the whole catalogue; an empty page or a parsing exception shows a
    /// message and returns null. Trimmed group 1 is appended to the fixed prefix and the result is
    /// HTML-decoded to form the URL, while group 2 becomes the title.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        string str = HttpFetcher.DownloadPage(StringResolver.GetString(-128673720), null, SiteSettings.Proxy, false, this.SaveCookies);
        if (str == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }
        try
        {
            List<Chapter> list = new List<Chapter>();
            System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(StringResolver.GetString(-128673619), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(str);
            while (match.Success)
            {
                Chapter item = new Chapter();
                item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128673575) + match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                list.Add(item);
                match = match.NextMatch();
            }
            return list;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    /// <summary>
    /// Fetches the title URL plus a fixed suffix rather than the bare title URL. Null means an
    /// empty download or a parsing exception. The Constants.Setting26 case returns the same object
    /// with its title cleared. The verbose flag picks a shown message over a log entry.
    /// </summary>
    public override Chapter FillDetails(Chapter chapter, bool verbose)
    {
        string source = HttpFetcher.DownloadPage(chapter.Url() + StringResolver.GetString(-128673481), null, SiteSettings.Proxy, true, this.SaveCookies);
        if (source == string.Empty)
        {
            string str2 = string.Format(StringResolver.GetString(-128687567), chapter.Title(), this.SiteName);
            if (!verbose)
            {
                ErrorLog.LogError(str2);
            }
            else
            {
                ErrorLog.ShowMessage(str2);
            }
            return null;
        }
        if (source.Contains(Constants.Setting26))
        {
            string str3 = string.Format(StringResolver.GetString(-128687608), chapter.Title(), this.SiteName);
            if (!verbose)
            {
                ErrorLog.LogError(str3);
            }
            else
            {
                ErrorLog.ShowMessage(str3);
            }
            chapter.Title(string.Empty);
            return chapter;
        }
        try
        {
            // Genres, author and artist each take the text between a start marker and an end
            // marker, delete two fixed strings from it, strip tags, decode and trim. Author and
            // artist share one end marker, which differs from the genres end marker.
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128673489), StringResolver.GetString(-128685595)).Replace(StringResolver.GetString(-128702808), string.Empty).Replace(StringResolver.GetString(-128712684), string.Empty))).Trim());
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128673530), StringResolver.GetString(-128683700)).Replace(StringResolver.GetString(-128702808), string.Empty).Replace(StringResolver.GetString(-128712684), string.Empty))).Trim());
            chapter.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128673456), StringResolver.GetString(-128683700)).Replace(StringResolver.GetString(-128702808), string.Empty).Replace(StringResolver.GetString(-128712684), string.Empty))).Trim());
            // Summary and status skip the string removals; the summary also has its separators
            // normalised first.
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128673374), StringResolver.GetString(-128685595))))).Trim());
            chapter.Status(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128673394), StringResolver.GetString(-128685595)))).Trim());
            chapter.CoverUrl(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128673308), StringResolver.GetString(-128686981)));
            // A null from NormalizeUrl makes Count throw, and the catch turns that into a null
            // result.
            chapter.Chapters(this.NormalizeUrl(source));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
            return chapter;
        }
        catch
        {
            string str = string.Format(StringResolver.GetString(-128687005), chapter.Title(), this.SiteName);
            if (!verbose)
            {
                ErrorLog.LogError(str);
            }
            else
            {
                ErrorLog.ShowMessage(str);
            }
            return null;
        }
    }

    public override List<LinkItem> NormalizeUrl(string source)
    {
        try
        {
            System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(StringResolver.GetString(-128673230), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(source);
            List<LinkItem> list = new List<LinkItem>();
            while (match.Success)
            {
                LinkItem item = new LinkItem();
                item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128673575) + match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
                list.Add(item);
                match = match.NextMatch();
            }
            return list;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns null when the page is empty or lacks the start marker, because that marker opens the
    /// region the page links are read from.
    /// </summary>
    public override List<string> GetDownloadLinks(LinkItem chapter_Page)
    {
        try
        {
            string source = HttpFetcher.DownloadPage(chapter_Page.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
            if ((source == string.Empty) || !source.Contains(StringResolver.GetString(-128673192)))
            {
                return null;
            }
            List<string> list = new List<string>();
            source = TextExtractor.ExtractBetween(source, StringResolver.GetString(-128673192), StringResolver.GetString(-128686677));
            System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(StringResolver.GetString(-128651248), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(source);
            while (match.Success)
            {
                // Only group 1 is kept. Each value is later prefixed to form a page URL, and the
                // list keeps match order.
                list.Add(match.Groups[1].Value);
                match = match.NextMatch();
            }
            List<string> list2 = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                list2.Add(StringResolver.GetString(-128673575) + list[i]);
            }
            // The page URLs, this scraper and two fixed strings go to ChapterFetcher, and its
            // FetchAll result is returned unchanged. An exception there also yields null.
            return new ChapterFetcher(this, list2, StringResolver.GetString(-128673093), StringResolver.GetString(-128673111)).FetchAll();
        }
        catch
        {
            return null;
        }
    }
}
