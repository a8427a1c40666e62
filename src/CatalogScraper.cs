/*
 * Scrapes a site whose listing is split over numbered pages, with no login step. GetItems reads
 * the page count from the first listing page, then downloads pages 2 through that count;
 * ParseItems appends every page's matches to one shared list. FillDetails leaves author, artist,
 * genres and summary empty and stores only the status, the cover and the chapter links.
 * GetDownloadLinks collects page names from one section of a chapter page, appends each to the
 * chapter URL, and returns whatever ChapterFetcher.FetchAll returns for those URLs. Failures reach
 * callers as null.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public sealed class CatalogScraper : SiteScraper3
{
    #region Initialization

    public CatalogScraper()
    {
        SiteName = StringResolver.GetString(-128694705);
        ReferrerUrl = StringResolver.GetString(-128701159);
        BaseUrl = StringResolver.GetString(-128701169);
        // SaveCookies is false here, and every request in this class passes it on.
        SaveCookies = false;
    }

    #endregion

    #region Method

    public override List<Chapter> GetItems()
    {
        String webPage = HttpFetcher.DownloadPage(StringResolver.GetString(-128701079), Cookies, SiteSettings.Proxy, false, SaveCookies);
        if (webPage == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            List<Chapter> itemList = new List<Chapter>();
            // The count comes from the first regex group, with 0 as the fallback argument. A count
            // of 0 or 1 means the loop below never runs, so only the first page is parsed.
            String pageCountText = TextExtractor.MatchFirstGroup(webPage, StringResolver.GetString(-128700998));
            int pageCount = NumberParser.ParseInt(pageCountText, 0);
            ParseItems(webPage, itemList);
            for (int page = 2; page <= pageCount; page++)
            {
                // Page numbers are appended to a fixed prefix. With a count of 3, pages 2 and 3
                // are fetched.
                webPage = HttpFetcher.DownloadPage(StringResolver.GetString(-128701025) + page.ToString(), Cookies, SiteSettings.Proxy, false, SaveCookies);
                // A listing page that comes back empty is skipped without a message, so the list
                // can be partial.
                if (webPage != String.Empty)
                {
                    ParseItems(webPage, itemList);
                }
            }
            return itemList;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    /// <summary>
    /// There is no try here, so a regex failure goes up to GetItems. Its catch discards the items
    /// already gathered and returns null.
    /// </summary>
    private void ParseItems(String webPage, List<Chapter> itemList)
    {
        String regex = StringResolver.GetString(-128700974);
        Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
        for (Match ma = rx.Match(webPage); ma.Success; ma = ma.NextMatch())
        {
            Chapter item = new Chapter();

            item.Url(HttpUtility.HtmlDecode(ma.Groups[1].Value.Trim()));
            // Unlike BoardScraper, the title is trimmed before decoding.
            item.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value.Trim()));

            itemList.Add(item);
        }
    }

    public override Chapter FillDetails(Chapter item, bool showErrors)
    {
        // Null cookies are passed and there is no login retry, unlike BoardScraper.
        String webPage = HttpFetcher.DownloadPage(item.Url(), null, SiteSettings.Proxy, true, SaveCookies);
        String error = String.Empty;
        if (webPage == String.Empty)
        {
            error = String.Format(StringResolver.GetString(-128687567), item.Title(), SiteName);

            if (!showErrors)
                ErrorLog.LogError(error);
            else
                ErrorLog.ShowMessage(error);
            return null;
        }

        if (webPage.Contains(Constants.Setting26))
        {
            error = String.Format(StringResolver.GetString(-128687608), item.Title(), SiteName);

            if (!showErrors)
                ErrorLog.LogError(error);
            else
                ErrorLog.ShowMessage(error);

            item.Title(String.Empty);
            return item;
        }

        try
        {
            // These four fields are set to empty on purpose, because this site's page supplies no
            // values for them.
            item.Author(String.Empty);
            item.Artist(String.Empty);
            item.Genres(String.Empty);
            item.Summary(String.Empty);
            // The status is the trimmed raw text between two markers, stored without mapping it to
            // fixed values.
            item.Status(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128700912), StringResolver.GetString(-128700923)).Trim());
            // The cover URL is stored exactly as matched, with no trimming or decoding.
            item.CoverUrl(TextExtractor.MatchFirstGroup(webPage, StringResolver.GetString(-128700915)));
            item.Chapters(NormalizeUrl(webPage));
            item.ChapterCount(item.Chapters().Count.ToString());
        }
        catch
        {
            error = String.Format(StringResolver.GetString(-128687005), item.Title(), SiteName);
            if (!showErrors)
                ErrorLog.LogError(error);
            else
                ErrorLog.ShowMessage(error);
            return null;
        }
        return item;
    }

    public override List<LinkItem> NormalizeUrl(String mangaString)
    {
        try
        {
            List<LinkItem> linkList = new List<LinkItem>();
            // This uses the same resolved pattern as ParseItems, so chapter links on an item page
            // are matched the same way as items on the listing.
            String regex = StringResolver.GetString(-128700974);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            for (Match ma = rx.Match(mangaString); ma.Success; ma = ma.NextMatch())
            {
                LinkItem link = new LinkItem();

                link.Url(HttpUtility.HtmlDecode(ma.Groups[1].Value.Trim()));
                link.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value.Trim()));

                linkList.Add(link);
            }
            return linkList;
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
            String webPage = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            // The page must contain the start marker. A missing marker or an empty page gives null
            // before any parsing.
            if (webPage == String.Empty || !webPage.Contains(StringResolver.GetString(-128700849)))
            {
                return null;
            }
            List<String> pageList = new List<string>();
            // Matching is limited to the text between the marker and the end string, so page names
            // elsewhere on the page are ignored.
            webPage = TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128700849), StringResolver.GetString(-128686677));
            String regex = StringResolver.GetString(-128686523);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            for (Match ma = rx.Match(webPage); ma.Success; ma = ma.NextMatch())
            {
                pageList.Add(ma.Groups[1].Value);
            }
            List<String> pageUrlList = new List<string>();
            for (int i = 0; i < pageList.Count; i++)
            {
                // Page URLs are built by joining with "/". A chapter URL u and a page name p give
                // "u/p", in the order the names were matched.
                pageUrlList.Add(link.Url() + "/" + pageList[i]);
            }
            // The scraper itself, the URLs and two resolved strings are passed to ChapterFetcher,
            // and its result is returned unchanged.
            ChapterFetcher fetcher = new ChapterFetcher(this, pageUrlList, StringResolver.GetString(-128700777), StringResolver.GetString(-128700794));
            return fetcher.FetchAll();
        }
        catch
        {
            return null;
        }
    }
    #endregion
}
