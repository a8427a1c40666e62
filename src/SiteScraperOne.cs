/*
 * Scrapes a site whose chapter list is parsed straight from the item page. GetItems reads a fixed
 * listing page, cut down to one section, and turns matches into Chapters. FillDetails sets the
 * default cover and builds chapter links through ParseChapters, and sets no other metadata.
 * GetDownloadLinks lists page names on a chapter page, fetches each page through ChapterFetcher
 * and makes the image paths absolute with BaseUrl. NormalizeUrl returns an empty list and is not
 * called by FillDetails here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class SiteScraperOne : SiteScraper3
{
    public SiteScraperOne()
    {
        this.SiteName = StringResolver.GetString(-128693458);
        this.ReferrerUrl = StringResolver.GetString(-128654718);
        this.BaseUrl = StringResolver.GetString(-128654602);
        this.SaveCookies = true;
    }

    public override List<Chapter> GetItems()
    {
        // The same resource string is both the page downloaded here and the prefix for every item
        // URL below. Unlike the other requests in this class, this one sends the stored Cookies.
        string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128654611), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
        if (page == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            List<Chapter> items = new List<Chapter>();

            // Matching is limited to the section between two markers, so links elsewhere on the
            // page are not picked up.
            page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128654647), StringResolver.GetString(-128686677));

            string pattern = StringResolver.GetString(-128686693);

            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            Match match = regex.Match(page);

            while (match.Success)
            {
                Chapter item = new Chapter();

                item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128654611) + match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());

                items.Add(item);

                match = match.NextMatch();
            }

            // The first match is dropped. With no matches RemoveAt throws, and the catch turns
            // that into the parse-error message and null.
            items.RemoveAt(0);
            return items;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showMessage)
    {
        // The last argument is fixed to true here rather than taken from SaveCookies.
        string page = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, true);
        string message = string.Empty;

        if (page == string.Empty)
        {
            message = string.Format(StringResolver.GetString(-128687567), chapter.Title(), this.SiteName);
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

        // Handled as in the other scrapers: a message, a blanked title, and the Chapter returned
        // instead of null.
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
            // No cover is scraped; every item gets the shared default cover.
            chapter.CoverUrl(Constants.DefaultCoverUrl);
            chapter.Chapters(this.ParseChapters(page, chapter));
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

    public override List<LinkItem> NormalizeUrl(string page)
    {
        return new List<LinkItem>();
    }

    /// <summary>
    /// Returns an empty list, not null, when the chapter section is missing. Each link URL is the
    /// chapter URL, a fixed separator and group 1, so every link sits under the item's own URL.
    /// Titles are trimmed but not HTML-decoded, unlike in GetItems.
    /// </summary>
    public List<LinkItem> ParseChapters(string page, Chapter chapter)
    {
        List<LinkItem> items = new List<LinkItem>();

        page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128686635), StringResolver.GetString(-128686677));
        if (page == string.Empty)
        {
            return items;
        }

        string pattern = StringResolver.GetString(-128654583);

        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

        Match match = regex.Match(page);

        while (match.Success)
        {
            LinkItem item = new LinkItem();

            item.Url(chapter.Url() + StringResolver.GetString(-128688033) + match.Groups[1].Value);
            item.Title(match.Groups[2].Value.Trim());

            items.Add(item);

            match = match.NextMatch();
        }

        return items;
    }

    public override List<string> GetDownloadLinks(LinkItem link)
    {
        try
        {
            string page = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, true);
            if (page == string.Empty)
            {
                return null;
            }

            // An empty result here means the section was not found on the page, and null is
            // returned.
            page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128686481), StringResolver.GetString(-128686677));
            if (page == string.Empty)
            {
                return null;
            }

            List<string> pageNames = new List<string>();

            string pattern = StringResolver.GetString(-128697951);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(page);
            while (match.Success)
            {
                pageNames.Add(match.Groups[1].Value);

                match = match.NextMatch();
            }

            string imagePattern = StringResolver.GetString(-128654516);
            List<string> pageUrls = new List<string>();
            for (int index = 0; index < pageNames.Count; index++)
            {
                // Page URLs are built in the order the names were matched: link URL, separator,
                // then page name.
                pageUrls.Add(link.Url() + StringResolver.GetString(-128688033) + pageNames[index]);
            }

            ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128686475), imagePattern);
            // The list FetchAll returns is rewritten in place below and then returned.
            List<string> imageUrls = fetcher.FetchAll();

            for (int index = 0; index < imageUrls.Count; index++)
            {
                // Paths are made absolute by joining BaseUrl, the same separator and the fetched
                // value.
                imageUrls[index] = this.BaseUrl + StringResolver.GetString(-128688033) + imageUrls[index];
            }

            return imageUrls;
        }
        catch (Exception ex)
        {
            // Unlike the other methods here, the chapter URL and the full exception text are
            // logged before null is returned.
            ErrorLog.LogError(link.Url() + ": " + ex.ToString());
            return null;
        }
    }
}
