/*
 * Scrapes one site into the shared Chapter and LinkItem model. GetItems downloads a single
 * catalogue page and turns each regex match into a Chapter with an absolute URL and a title.
 * FillDetails downloads that Chapter's page and fills its metadata; the chapter list comes from
 * NormalizeUrl parsing the same page. GetDownloadLinks reads one chapter page, builds page URLs
 * and hands them to a ChapterFetcher to collect image links. Failures come back as null, and
 * GetItems and FillDetails also report them through ErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class SiteScraperFour : SiteScraper3
{
    public SiteScraperFour()
    {
        this.SiteName = StringResolver.GetString(-128694564);
        this.ReferrerUrl = StringResolver.GetString(-128653554);
        // Passed as the last argument of every DownloadPage call in this class.
        this.SaveCookies = true;
    }

    public override List<Chapter> GetItems()
    {
        string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128653472), null, SiteSettings.Proxy, false, this.SaveCookies);
        // An empty string is how a failed download is detected. The user sees a message and the
        // caller gets null rather than an empty list.
        if (page == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            List<Chapter> items = new List<Chapter>();

            string pattern = StringResolver.GetString(-128653495);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            Match match = regex.Match(page);

            // Group 1 is a relative link, joined to a fixed prefix and HTML-decoded; group 2 is
            // the title. Items keep page order, and duplicates are not removed.
            while (match.Success)
            {
                Chapter item = new Chapter();

                item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128653326) + match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());

                items.Add(item);

                match = match.NextMatch();
            }

            return items;
        }
        catch
        {
            // Any exception while parsing, including one from building the pattern, yields this
            // message and null.
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showMessage)
    {
        // The Chapter passed in is filled and returned itself rather than a new object.
        string page = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, this.SaveCookies);
        string message = string.Empty;

        if (page == string.Empty)
        {
            message = string.Format(StringResolver.GetString(-128687567), chapter.Title(), this.SiteName);
            // showMessage picks between a popup and a silent log entry. The same choice is made
            // for every failure in this method.
            if (!showMessage)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }

            return null;
        }

        // A page containing this marker is handled apart from a failed download. The title is
        // blanked and the same Chapter is returned, so callers can tell it from null by the empty
        // title.
        if (page.Contains(Constants.Setting26))
        {
            message = string.Format(StringResolver.GetString(-128687608), chapter.Title(), this.SiteName);
            if (!showMessage)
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
            // Each field is the ExtractBetween result for a start marker and a shared end marker,
            // then stripped of tags, HTML-decoded and trimmed. The summary alone uses a different
            // end marker and goes through NormalizeSeparators first.
            chapter.AlternativeNames(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653360), StringResolver.GetString(-128683700)))).Trim());
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653264), StringResolver.GetString(-128683700)))).Trim());
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653271), StringResolver.GetString(-128683700)))).Trim());
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653304), StringResolver.GetString(-128703500))))).Trim());
            chapter.Status(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653216), StringResolver.GetString(-128683700)))).Trim());
            // Status is reduced to one of two fixed strings. A case-insensitive match on one value
            // gives the first; anything else, empty included, gives the second.
            string status = chapter.Status().ToLower().Trim();
            if (status == StringResolver.GetString(-128653223))
            {
                chapter.Status(StringResolver.GetString(-128687156));
            }
            else
            {
                chapter.Status(StringResolver.GetString(-128687042));
            }

            // The cover link uses the same prefix as the item URLs built in GetItems.
            chapter.CoverUrl(StringResolver.GetString(-128653326) + TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128653240)));
            // NormalizeUrl parses the page already downloaded, so no second request is made here.
            chapter.Chapters(this.NormalizeUrl(page));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            message = string.Format(StringResolver.GetString(-128687005), chapter.Title(), this.SiteName);
            if (!showMessage)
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
    /// Returns chapter links in page order, with URLs HTML-decoded as matched and no prefix added.
    /// An exception gives null instead of an empty list.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string page)
    {
        try
        {
            List<LinkItem> items = new List<LinkItem>();

            string pattern = StringResolver.GetString(-128653164);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(page);
            while (match.Success)
            {
                LinkItem item = new LinkItem();

                item.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));

                items.Add(item);

                match = match.NextMatch();
            }

            return items;
        }
        catch
        {
            return null;
        }
    }

    public override List<string> GetDownloadLinks(LinkItem link)
    {
        try
        {
            // The page must contain the start marker before extraction. Without it the method
            // returns null and shows no message.
            string page = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, this.SaveCookies); if (page == string.Empty || !page.Contains(StringResolver.GetString(-128653106)))
            {
                return null;
            }

            List<string> pageUrls = new List<string>();
            page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653106), StringResolver.GetString(-128686677));
            string pattern = StringResolver.GetString(-128686523);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(page);
            while (match.Success)
            {
                // Each group-1 match is joined to a fixed prefix to form one page URL.
                pageUrls.Add(StringResolver.GetString(-128652999) + match.Groups[1].Value);

                match = match.NextMatch();
            }

            // ChapterFetcher receives this scraper, the page URLs and two resource strings. The
            // image URL list returned is whatever FetchAll produces.
            ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128653026), StringResolver.GetString(-128653042));
            return fetcher.FetchAll();
        }
        catch
        {
            return null;
        }
    }
}
