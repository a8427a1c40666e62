/*
 * Builds a catalogue from two feed URLs, each with its own page count. Every page is cut into
 * entries at a repeated marker, and URL, title, cover, artist, genres and summary are read from
 * each piece. FillDetails makes no request: it replaces the chapter list with one link derived
 * from the title's URL, so each title ends up with exactly one chapter. GetDownloadLinks fetches
 * that link's page, counts regex matches in one region, and builds that many numbered URLs on a
 * base read from the same page.
 */
using System;
using System.Collections.Generic;
using System.Web;

public sealed class DualFeedSource : SiteScraper3
{
    public DualFeedSource()
    {
        this.SiteName = StringResolver.GetString(-128680465);
        this.ReferrerUrl = StringResolver.GetString(-128699839);
        this.SaveCookies = true;
    }

    public override List<Chapter> GetItems()
    {
        List<Chapter> chapters = new List<Chapter>();
        try
        {
            // Both feeds add to the same list. An empty first page from either one returns null
            // and discards anything already parsed.
            foreach (string str2 in new string[] { StringResolver.GetString(-128699727), StringResolver.GetString(-128699751) })
            {
                string source = HttpFetcher.DownloadPage(str2, null, SiteSettings.Proxy, false, this.SaveCookies);
                if (source == string.Empty)
                {
                    ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
                    return null;
                }
                // Further pages are the feed URL plus a fixed suffix and the page number, running
                // from 2 up to the parsed count; a count of 3 adds two requests.
                int num2 = NumberParser.ParseInt(TextExtractor.MatchFirstGroup(source, StringResolver.GetString(-128699675)), 0);
                this.ParseEntries(source, chapters);
                for (int i = 2; i <= num2; i++)
                {
                    source = HttpFetcher.DownloadPage(str2 + StringResolver.GetString(-128699697) + i.ToString(), null, SiteSettings.Proxy, false, this.SaveCookies);
                    if (source != string.Empty)
                    {
                        this.ParseEntries(source, chapters);
                    }
                }
            }
            return chapters;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    /// <summary>
    /// Consumes source piece by piece. Each pass finds the marker, takes the text from 23
    /// characters past it up to the next marker or the end, parses that piece, then drops
    /// everything up to where the piece ends so the loop terminates. With the marker at 100 and the
    /// next one at 400, the piece spans 123 to 399 and the first 400 characters are removed.
    /// </summary>
    private void ParseEntries(string source, List<Chapter> chapters)
    {
        while (source.Contains(StringResolver.GetString(-128699592)))
        {
            int startIndex = source.IndexOf(StringResolver.GetString(-128699592)) + 0x17;
            int length = source.IndexOf(StringResolver.GetString(-128699592), startIndex);
            if (length == -1)
            {
                length = source.Length;
            }
            length -= startIndex;
            string content = source.Substring(startIndex, length);
            Chapter item = new Chapter();
            item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128699622) + TextExtractor.MatchFirstGroup(content, StringResolver.GetString(-128699535))));
            item.Title(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(content, StringResolver.GetString(-128699582)).Trim()));
            item.CoverUrl(TextExtractor.MatchFirstGroup(content, StringResolver.GetString(-128699508)));
            item.Artist(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(content, StringResolver.GetString(-128699445)).Trim()));
            // Author is copied from the artist field; no separate author value is read.
            item.Author(item.Artist());
            // Genres joins three values with the same separator: two regex captures and a
            // tag-stripped block taken from between markers.
            item.Genres(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(content, StringResolver.GetString(-128699362)).Trim()) + StringResolver.GetString(-128685562) + HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(content, StringResolver.GetString(-128699311)).Trim()) + StringResolver.GetString(-128685562) + TextExtractor.RemoveTags(TextExtractor.ExtractBetween(content, StringResolver.GetString(-128699218), StringResolver.GetString(-128703500))).Trim());
            item.Summary(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(content, StringResolver.GetString(-128699261), StringResolver.GetString(-128703500)))).Trim()));
            chapters.Add(item);
            source = source.Remove(0, startIndex + length);
        }
    }

    /// <summary>
    /// Does not contact the site. It clears the existing chapter list and adds one link titled like
    /// the chapter, with a fixed suffix on its URL. Chapters() must already return a list, because
    /// that list is cleared and filled in place. The half-second sleep runs on every call.
    /// </summary>
    public override Chapter FillDetails(Chapter chapter, bool verbose)
    {
        LinkItem item = new LinkItem();
        item.Title(chapter.Title());
        item.Url(chapter.Url() + StringResolver.GetString(-128699137));
        chapter.Chapters().Clear();
        chapter.Chapters().Add(item);
        System.Threading.Thread.Sleep(500);
        return chapter;
    }

    public override List<LinkItem> NormalizeUrl(string source) => 
        new List<LinkItem>();

    /// <summary>
    /// Only the number of regex matches in the region is used, not their values. With three
    /// matches, the result holds URLs numbered 1, 2 and 3, each built as base plus formatted number
    /// plus a fixed suffix. An empty download or any exception gives null.
    /// </summary>
    public override List<string> GetDownloadLinks(LinkItem chapter_Page)
    {
        try
        {
            string source = HttpFetcher.DownloadPage(chapter_Page.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
            if (source == string.Empty)
            {
                return null;
            }
            List<string> list = new List<string>();
            string pattern = string.Empty;
            string str3 = TextExtractor.ExtractBetween(source, StringResolver.GetString(-128699157), StringResolver.GetString(-128699194));
            pattern = StringResolver.GetString(-128699185);
            System.Text.RegularExpressions.Match match = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Match(str3);
            while (match.Success)
            {
                list.Add(match.Groups[1].Value);
                match = match.NextMatch();
            }
            List<string> links = new List<string>();
            string str4 = TextExtractor.ExtractBetween(source, StringResolver.GetString(-128699096), StringResolver.GetString(-128683487));
            for (int num = 1; num <= list.Count; num++)
            {
                string str5 = string.Format(StringResolver.GetString(-128699109), num);
                links.Add(str4 + str5 + StringResolver.GetString(-128699131));
            }
            return links;
        }
        catch
        {
            return null;
        }
    }
}
