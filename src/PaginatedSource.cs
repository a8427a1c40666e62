/*
 * Walks a paginated catalogue, fills a title from its page, and turns a chapter into a list of
 * download links. GetItems reads the page count from the first page, then feeds that page and each
 * later one to ParseListPage, which appends to one shared list. FillDetails reads text fields
 * between markers, always uses the default cover, and collects chapter links with NormalizeUrl
 * from the page already fetched. GetDownloadLinks derives numbered page URLs from the chapter URL,
 * resolves them through ChapterFetcher and prefixes each result.
 */
using System;
using System.Collections.Generic;
using System.Web;

public sealed class PaginatedSource : SiteScraper3
{
    public PaginatedSource()
    {
        this.SiteName = StringResolver.GetString(-128694438);
        this.ReferrerUrl = StringResolver.GetString(-128700571);
        this.FollowRedirects = true;
        // SaveCookies is passed to every download call in this class.
        this.SaveCookies = true;
    }

    /// <summary>
    /// An empty first page or any exception returns null with a message; later pages that come back
    /// empty are skipped. A page count of 3 fetches pages 2 and 3 through a format that takes only
    /// the page number.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        string str = HttpFetcher.DownloadPage(StringResolver.GetString(-128700583), null, SiteSettings.Proxy, false, this.SaveCookies);
        if (str == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }
        try
        {
            List<Chapter> items = new List<Chapter>();
            int num = NumberParser.ParseInt(TextExtractor.MatchFirstGroup(str, StringResolver.GetString(-128700502)).Trim(), 0);
            this.ParseListPage(str, items);
            for (int i = 2; i <= num; i++)
            {
                str = HttpFetcher.DownloadPage(string.Format(StringResolver.GetString(-128700362), i.ToString()), null, SiteSettings.Proxy, false, this.SaveCookies);
                if (str != string.Empty)
                {
                    this.ParseListPage(str, items);
                }
            }
            return items;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    /// <summary>
    /// Appends to the caller's list, so all pages land in one list in fetch order. The URL is a
    /// fixed prefix plus trimmed group 1, which is then decoded and trimmed again.
    /// </summary>
    private void ParseListPage(string source, List<Chapter> chapters)
    {
        System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(StringResolver.GetString(-128700408), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(source);
        while (match.Success)
        {
            Chapter item = new Chapter();
            item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128700343) + match.Groups[1].Value.Trim()).Trim());
            item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
            chapters.Add(item);
            match = match.NextMatch();
        }
    }

    /// <summary>
    /// Returns null on an empty download or a parsing exception, and the same object with an empty
    /// title when the page holds Constants.Setting26. The verbose flag picks a shown message over a
    /// log entry.
    /// </summary>
    public override Chapter FillDetails(Chapter chapter, bool verbose)
    {
        string source = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, this.SaveCookies);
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
            // Genres, author, artist and status all end at the same closing marker; only status is
            // neither tag-stripped nor decoded.
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128700248), StringResolver.GetString(-128700286)))).Trim());
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128700274), StringResolver.GetString(-128700286)))).Trim());
            chapter.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128700192), StringResolver.GetString(-128700286)))).Trim());
            // The summary comes from the first regex group rather than from marker extraction,
            // with separators normalised before tag removal.
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.MatchFirstGroup(source, StringResolver.GetString(-128700198))))).Trim());
            chapter.Status(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128700099), StringResolver.GetString(-128700286)).Trim());
            // Every title gets the same default cover; none is read from the page.
            chapter.CoverUrl(Constants.DefaultCoverUrl);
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

    /// <summary>
    /// The title joins groups 2 and 3 with a fixed separator, so each label is built from two
    /// captures. Returns null on exception.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string source)
    {
        try
        {
            System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(StringResolver.GetString(-128700137), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(source);
            List<LinkItem> list = new List<LinkItem>();
            while (match.Success)
            {
                LinkItem item = new LinkItem();
                item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128700343) + match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim() + StringResolver.GetString(-128683592) + match.Groups[3].Value.Trim()).Trim());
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
    /// Returns null if the page is empty or lacks a marker string. The page count comes from a
    /// regex group, and the base is the chapter URL minus its last two characters. A count of 3
    /// gives base+1, base+2 and base+3, each with a fixed suffix.
    /// </summary>
    public override List<string> GetDownloadLinks(LinkItem chapter_Page)
    {
        try
        {
            string source = HttpFetcher.DownloadPage(chapter_Page.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
            if ((source == string.Empty) || !source.Contains(StringResolver.GetString(-128700031)))
            {
                return null;
            }
            string str2 = TextExtractor.MatchFirstGroup(source, StringResolver.GetString(-128699913));
            int num = NumberParser.ParseInt(str2, 0);
            // A URL shorter than two characters makes Remove throw, which lands in the catch and
            // gives a null result.
            string str3 = chapter_Page.Url().Remove(chapter_Page.Url().Length - 2, 2);
            List<string> list = new List<string>();
            for (int i = 1; i <= num; i++)
            {
                list.Add(str3 + i + StringResolver.GetString(-128688033));
            }
            // A null from FetchAll makes links.Count throw, so the method returns null; otherwise
            // each result gets a fixed prefix in place.
            List<string> links = new ChapterFetcher(this, list, StringResolver.GetString(-128699879), StringResolver.GetString(-128699892)).FetchAll();
            for (int j = 0; j < links.Count; j++)
            {
                links[j] = StringResolver.GetString(-128699819) + links[j];
            }
            return links;
        }
        catch
        {
            return null;
        }
    }
}
