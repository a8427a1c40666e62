/*
 * Builds a catalogue of titles from an index split by letter, then fills in one title's details
 * and works out the download URLs for one chapter. GetItems loops over 26 letter keys. For each
 * key it reads the first index page plus any further pages that page announces, and hands every
 * page to ParseListPage, which appends to one shared list. FillDetails downloads a title page,
 * sets status and cover, and asks ParseChapters for the chapter links. GetDownloadLinks turns one
 * chapter page into a list of URLs built from numbers read off a second page. Every download uses
 * the encoding chosen in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class AlphabetIndexSource : SiteScraper3
{
    /// <summary>
    /// Text encoding passed to each DownloadPageEncoded call in this class; it is set once in the
    /// constructor from a resolved name.
    /// </summary>
    private System.Text.Encoding encoding;

    public AlphabetIndexSource()
    {
        // Encoding.GetEncoding throws if the resolved name is not a known encoding, so a bad value
        // makes construction fail.
        this.encoding = Encoding.GetEncoding(StringResolver.GetString(-128679175));
        this.SiteName = StringResolver.GetString(-128693957);
        this.ReferrerUrl = StringResolver.GetString(-128679190);
        this.BaseUrl = StringResolver.GetString(-128679206);
        // SaveCookies is passed to every download below; this site keeps no cookies between
        // requests.
        this.SaveCookies = false;
        this.FollowRedirects = true;
    }

    /// <summary>
    /// Returns null, not a partial list, if a letter's first page is empty or anything throws. A
    /// later page that comes back empty is skipped and the rest are kept.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        List<Chapter> chapters = new List<Chapter>();
        // Twenty-six keys, one per index section; each is substituted into the page URL formats
        // below.
        string[] letters = new string[] { 
            StringResolver.GetString(-128686302), StringResolver.GetString(-128686294), StringResolver.GetString(-128686318), StringResolver.GetString(-128686310), StringResolver.GetString(-128686334), StringResolver.GetString(-128686326), StringResolver.GetString(-128686222), StringResolver.GetString(-128686214), StringResolver.GetString(-128686238), StringResolver.GetString(-128686230), StringResolver.GetString(-128686254), StringResolver.GetString(-128686246), StringResolver.GetString(-128686270), StringResolver.GetString(-128686262), StringResolver.GetString(-128686158), StringResolver.GetString(-128686150), 
            StringResolver.GetString(-128686174), StringResolver.GetString(-128686166), StringResolver.GetString(-128686190), StringResolver.GetString(-128686182), StringResolver.GetString(-128686206), StringResolver.GetString(-128686198), StringResolver.GetString(-128686094), StringResolver.GetString(-128686086), StringResolver.GetString(-128686110), StringResolver.GetString(-128686102)
        };
        try
        {
            foreach (string str4 in letters)
            {
                // An empty string from the fetch is treated as a failed download.
                string source = HttpFetcher.DownloadPageEncoded(string.Format(StringResolver.GetString(-128679114), str4), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
                // One failed first page aborts the whole catalogue and drops titles already
                // gathered from earlier letters.
                if (source == string.Empty)
                {
                    ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
                    return null;
                }
                // The page count is read from between two markers. The first page is already
                // fetched, so extra pages start at 2: a count of 0 or 1 makes the loop below do
                // nothing, while a count of 4 fetches pages 2, 3 and 4.
                int num2 = NumberParser.ParseInt(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128679138), StringResolver.GetString(-128697042)), 0);
                this.ParseListPage(source, chapters);
                for (int i = 2; i <= num2; i++)
                {
                    // Later pages use a second URL format that takes both the letter and the page
                    // number.
                    source = HttpFetcher.DownloadPageEncoded(string.Format(StringResolver.GetString(-128679156), str4, i.ToString()), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
                    if (source != string.Empty)
                    {
                        this.ParseListPage(source, chapters);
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
    /// Appends to the caller's list instead of returning one, so every page of every letter
    /// accumulates in the same list in fetch order. Group 1 is joined to a fixed prefix to form the
    /// URL and group 2 is the title; both are HTML-decoded and trimmed.
    /// </summary>
    private void ParseListPage(string source, List<Chapter> chapters)
    {
        Match match = new Regex(StringResolver.GetString(-128679080), RegexOptions.IgnoreCase).Match(source);
        while (match.Success)
        {
            Chapter item = new Chapter();
            item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128679011) + match.Groups[1].Value).Trim());
            item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
            chapters.Add(item);
            match = match.NextMatch();
        }
    }

    /// <summary>
    /// Downloads the title page and fills status, cover and chapter list on the given object, then
    /// returns that same instance. Null means the download was empty or parsing threw. The verbose
    /// flag chooses a shown message over a log entry.
    /// </summary>
    public override Chapter FillDetails(Chapter chapter, bool verbose)
    {
        string source = HttpFetcher.DownloadPageEncoded(chapter.Url(), null, SiteSettings.Proxy, true, this.SaveCookies, this.encoding);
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
        // When the page contains Constants.Setting26, the chapter is returned with an empty title
        // instead of null. Callers must therefore check the title as well as null to tell this
        // case apart.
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
            // Status is one of two fixed strings, chosen only by whether a marker appears anywhere
            // in the page.
            if (source.Contains(StringResolver.GetString(-128678920)))
            {
                chapter.Status(StringResolver.GetString(-128687042));
            }
            else
            {
                chapter.Status(StringResolver.GetString(-128687156));
            }
            chapter.CoverUrl(TextExtractor.ExtractBetween(source, StringResolver.GetString(-128678973), StringResolver.GetString(-128686981)));
            // The chapter's own URL is the base for every chapter link. If ParseChapters returns
            // null, reading Count throws and the catch below returns null.
            chapter.Chapters(this.ParseChapters(chapter.Url(), source));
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

    public override List<LinkItem> NormalizeUrl(string source) => 
        new List<LinkItem>();

    /// <summary>
    /// Narrows the HTML to the section between two markers. Each regex match then becomes a link
    /// whose URL is chapter_url plus group 1 and whose title is group 2, both decoded and trimmed.
    /// </summary>
    public List<LinkItem> ParseChapters(string chapter_url, string chapter_html_source)
    {
        try
        {
            chapter_html_source = TextExtractor.ExtractBetween(chapter_html_source, StringResolver.GetString(-128678873), StringResolver.GetString(-128678883));
            Match match = new Regex(StringResolver.GetString(-128678796), RegexOptions.IgnoreCase).Match(chapter_html_source);
            List<LinkItem> list = new List<LinkItem>();
            while (match.Success)
            {
                LinkItem item = new LinkItem();
                item.Url(HttpUtility.HtmlDecode(chapter_url + match.Groups[1].Value).Trim());
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                list.Add(item);
                match = match.NextMatch();
            }
            // The list is reversed, so the last match on the page becomes the first entry. Any
            // exception yields null.
            list.Reverse();
            return list;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Fetches the chapter page and returns null if it is empty or lacks a marker string. That same
    /// marker is then appended to the URL to fetch a second page, which supplies the numbers used
    /// below.
    /// </summary>
    public override List<string> GetDownloadLinks(LinkItem chapter_Page)
    {
        try
        {
            string str = HttpFetcher.DownloadPageEncoded(chapter_Page.Url(), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
            if ((str == string.Empty) || !str.Contains(StringResolver.GetString(-128678836)))
            {
                return null;
            }
            str = HttpFetcher.DownloadPageEncoded(chapter_Page.Url() + StringResolver.GetString(-128678836), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
            // num is the count of URLs to produce, str3 is text reused in every URL, and num2 sets
            // how many copies of a short string are joined into the format.
            string source = TextExtractor.ExtractBetween(str, StringResolver.GetString(-128678721), StringResolver.GetString(-128697042));
            int num = NumberParser.ParseInt(source, 0);
            string str3 = TextExtractor.ExtractBetween(str, StringResolver.GetString(-128678744), StringResolver.GetString(-128683487));
            int num2 = NumberParser.ParseInt(TextExtractor.ExtractBetween(str, StringResolver.GetString(-128678753), StringResolver.GetString(-128697042)), 0);
            string str4 = string.Empty;
            // The loop includes 0, so it runs num2 + 1 times: with num2 = 2 the string is repeated
            // three times.
            for (int i = 0; i <= num2; i++)
            {
                str4 = str4 + StringResolver.GetString(-128689988);
            }
            List<string> list = new List<string>();
            // Builds one URL per number from 1 to num, formatting each with j. If num is 0, the
            // result is an empty list rather than null.
            for (int j = 1; j <= num; j++)
            {
                list.Add(StringResolver.GetString(-128678772) + str3 + string.Format(StringResolver.GetString(-128678704) + str4 + StringResolver.GetString(-128678690), j) + StringResolver.GetString(-128699131));
            }
            return list;
        }
        catch
        {
            return null;
        }
    }
}
