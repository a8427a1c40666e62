/*
 * Reads one listing page into a catalogue, fills a title's author, artist, summary, status, cover
 * and chapter list from its page, and offers no download links. GetItems and NormalizeUrl parse
 * regex matches the same way: each joins group 1 to one fixed prefix for the URL and takes group 2
 * as the title. FillDetails calls NormalizeUrl on the title page it has already downloaded, so the
 * chapter list needs no extra request.
 */
using System;
using System.Collections.Generic;
using System.Web;

public sealed class DirectListingSource : SiteScraper3
{
    public DirectListingSource()
    {
        this.SiteName = StringResolver.GetString(-128703839);
        this.ReferrerUrl = StringResolver.GetString(-128703855);
        // SaveCookies is passed to every download in this class.
        this.SaveCookies = true;
    }

    /// <summary>
    /// A single request yields the whole catalogue. An empty response or a parsing exception
    /// returns null after showing a message that names the site.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        string str = HttpFetcher.DownloadPage(StringResolver.GetString(-128703867), null, SiteSettings.Proxy, false, this.SaveCookies);
        if (str == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }
        try
        {
            List<Chapter> list = new List<Chapter>();
            System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(StringResolver.GetString(-128703789), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(str);
            while (match.Success)
            {
                Chapter item = new Chapter();
                // The URL part is trimmed but, unlike the title, not HTML-decoded.
                item.Url(StringResolver.GetString(-128703728) + match.Groups[1].Value.Trim());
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
    /// Returns null on an empty download or a parsing exception. When the page contains
    /// Constants.Setting26, it returns the same instance with an empty title. The verbose flag
    /// picks a shown message over a log entry.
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
            // Genres is always cleared to an empty string for this site.
            chapter.Genres(string.Empty);
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(source, StringResolver.GetString(-128703629))).Trim());
            chapter.Artist(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(source, StringResolver.GetString(-128703673))).Trim());
            // The summary text between two markers has its separators normalised before it is
            // decoded and trimmed.
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128703589), StringResolver.GetString(-128703500)))).Trim());
            string status = HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(source, StringResolver.GetString(-128703519))).Trim();
            chapter.Status(status);
            chapter.CoverUrl(TextExtractor.MatchFirstGroup(source, StringResolver.GetString(-128703435)));
            // If NormalizeUrl returns null, reading Count throws and the catch returns null for
            // the whole chapter.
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
    /// Returns null if the regex step throws. Otherwise it returns links in page order, or an empty
    /// list when nothing matches.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string source)
    {
        try
        {
            System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(StringResolver.GetString(-128703375), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(source);
            List<LinkItem> list = new List<LinkItem>();
            while (match.Success)
            {
                LinkItem item = new LinkItem();
                item.Url(StringResolver.GetString(-128703728) + match.Groups[1].Value.Trim());
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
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
    /// Always returns null, so no download links come from this class.
    /// </summary>
    public override List<string> GetDownloadLinks(LinkItem chapter_Page) => 
        null;
}
