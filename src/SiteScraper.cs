/*
 * Scrape engine for one site, built on SiteScraper3. GetItems lists series from a fixed index
 * page, and FillDetails fills a Chapter's metadata and link list from its page. NormalizeUrl turns
 * regex matches into LinkItems. GetDownloadLinks collects a link's image URLs, which
 * DownloadJob.Process requests when a map entry has none. Lookup and parse failures return null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

public sealed class SiteScraper : SiteScraper3
{
    public SiteScraper()
    {
        SiteName = StringResolver.GetString(-128694268);
        ReferrerUrl = StringResolver.GetString(-128652284);
        // SaveCookies false is passed as the last argument to every DownloadPage call in this
        // class.
        SaveCookies = false;
    }

    public override List<Chapter> GetItems()
    {
        String html = HttpFetcher.DownloadPage(StringResolver.GetString(-128652190), null, SiteSettings.Proxy, false, SaveCookies);
        if (html == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }
        try
        {
            List<Chapter> items = new List<Chapter>();
            String pattern = StringResolver.GetString(-128652111);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            // Each match yields one Chapter: group 1 is the URL and group 2 the title, both
            // HTML-decoded and trimmed.
            for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                Chapter item = new Chapter();
                item.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                items.Add(item);
            }
            return items;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        String html = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, SaveCookies);
        String message = String.Empty;
        if (html == String.Empty)
        {
            message = String.Format(StringResolver.GetString(-128687567), chapter.Title(), SiteName);
            // showErrors picks the channel: false writes to the error log, true shows a message.
            // The same choice repeats for each failure below.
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
        // A page containing Constants.Setting26 returns the chapter with its title blanked instead
        // of null, so callers can tell this case from a failed download.
        if (html.Contains(Constants.Setting26))
        {
            message = String.Format(StringResolver.GetString(-128687608), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }
            chapter.Title(String.Empty);
            return chapter;
        }
        try
        {
            // Genres and author are each cut between a start marker and a shared end marker. The
            // text is then stripped of tags, decoded, has one string replaced, and has its
            // whitespace collapsed.
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128652073), StringResolver.GetString(-128652008)))).Replace(StringResolver.GetString(-128652021), StringResolver.GetString(-128683592)));
            chapter.Genres(TextExtractor.CollapseWhitespace(chapter.Genres()).Trim());
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128651917), StringResolver.GetString(-128652008)))).Replace(StringResolver.GetString(-128652021), StringResolver.GetString(-128683592)));
            chapter.Author(TextExtractor.CollapseWhitespace(chapter.Author()).Trim());
            // The artist is copied from the author.
            chapter.Artist(chapter.Author());
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128651850), StringResolver.GetString(-128703500))))).Trim());
            // Status is one of two fixed strings, chosen by whether the page contains a marker.
            if (html.Contains(StringResolver.GetString(-128651887)))
            {
                chapter.Status(StringResolver.GetString(-128687156));
            }
            else
            {
                chapter.Status(StringResolver.GetString(-128687042));
            }
            chapter.CoverUrl(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128651784), StringResolver.GetString(-128686981)));
            // The chapter list comes from NormalizeUrl over the whole page. If NormalizeUrl
            // returns null, the Count call throws and the catch reports failure.
            chapter.Chapters(NormalizeUrl(html));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            message = String.Format(StringResolver.GetString(-128687005), chapter.Title(), SiteName);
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

    public override List<LinkItem> NormalizeUrl(String html)
    {
        try
        {
            List<LinkItem> links = new List<LinkItem>();
            String pattern = StringResolver.GetString(-128651819);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                LinkItem link = new LinkItem();
                link.Url(HttpUtility.HtmlDecode(match.Groups[1].Value));
                link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
                links.Add(link);
            }
            return links;
        }
        catch
        {
            // A regex failure returns null rather than a partial list.
            return null;
        }
    }

    public override List<String> GetDownloadLinks(LinkItem link)
    {
        try
        {
            String html = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            // A page that is empty or lacks the start marker yields null, which
            // DownloadJob.Process treats as no links and retries.
            if (html == String.Empty || !html.Contains(StringResolver.GetString(-128651768)))
            {
                return null;
            }
            List<String> images = new List<String>();
            // Matching is limited to the text between the start marker and an end marker; group 1
            // of each match is an image URL.
            html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128651768), StringResolver.GetString(-128699194));
            String pattern = StringResolver.GetString(-128712430);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                images.Add(match.Groups[1].Value);
            }
            // Sorted with the default string comparer, so order follows URL text, not page
            // numbers. For two URLs sharing a prefix, one ending in 10 sorts before one ending in
            // 2.
            images.Sort();
            return images;
        }
        catch
        {
            return null;
        }
    }
}
