/*
 * Scrapes a site whose pages are decoded with one fixed encoding. Every download goes through
 * DownloadPageEncoded with the pageEncoding field and null cookies. GetItems and NormalizeUrl turn
 * regex matches into Chapter and LinkItem objects. FillDetails reads labelled fields between start
 * and end markers and picks the status by whether a marker appears anywhere on the page.
 * GetDownloadLinks requires a marker on the chapter page and then collects image URLs. Failures
 * reach callers as null.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Text.RegularExpressions;

public sealed class GalleryScraper : SiteScraper3
{
    /// <summary>
    /// The encoding is resolved once for each instance. Encoding.GetEncoding throws for a name it
    /// does not recognize, and that would make construction fail.
    /// </summary>
    private Encoding pageEncoding = Encoding.GetEncoding(StringResolver.GetString(-128688289));

    #region Initialization

    public GalleryScraper()
    {
        SiteName = StringResolver.GetString(-128693780);
        ReferrerUrl = StringResolver.GetString(-128688309);
        BaseUrl = StringResolver.GetString(-128688194);
        SaveCookies = false;
    }

    #endregion

    #region Method

    public override List<Chapter> GetItems()
    {
        String webPage = HttpFetcher.DownloadPageEncoded(StringResolver.GetString(-128688232), null, SiteSettings.Proxy, false, SaveCookies, pageEncoding);
        if (webPage == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            List<Chapter> itemList = new List<Chapter>();
            String regex = StringResolver.GetString(-128688135);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            for (Match ma = rx.Match(webPage); ma.Success; ma = ma.NextMatch())
            {
                Chapter item = new Chapter();

                item.Url(HttpUtility.HtmlDecode(ma.Groups[1].Value.Trim()));
                // The title is decoded before trimming, while the URL is trimmed before decoding.
                item.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value).Trim());

                itemList.Add(item);
            }
            return itemList;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    public override Chapter FillDetails(Chapter item, bool showErrors)
    {
        String webPage = HttpFetcher.DownloadPageEncoded(item.Url(), null, SiteSettings.Proxy, true, SaveCookies, pageEncoding);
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
            item.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128704466), StringResolver.GetString(-128704389)))).Trim());
            // A second pass collapses runs of whitespace in the author text that survive tag
            // removal and decoding.
            item.Author(TextExtractor.CollapseWhitespace(item.Author()).Trim());
            // Artist, genres and summary use the same end marker as the author, and each starts at
            // its own start marker. The summary alone has its separators normalized first.
            item.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128704409), StringResolver.GetString(-128704389)))).Trim());
            item.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128704440), StringResolver.GetString(-128704389)))).Trim());
            item.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128704339), StringResolver.GetString(-128704389))))).Trim());
            // The status is decided by whether a marker appears anywhere on the page, so only two
            // values can come out.
            if (webPage.Contains(StringResolver.GetString(-128704262)))
            {
                item.Status(StringResolver.GetString(-128687156));
            }
            else
            {
                item.Status(StringResolver.GetString(-128687042));
            }
            // The cover URL is the raw text between two markers, with no decoding or trimming.
            item.CoverUrl(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128704303), StringResolver.GetString(-128686981)));
            item.Chapters(NormalizeUrl(webPage));
            // A null from NormalizeUrl makes Count throw here, and the catch turns that into a
            // null result.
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
            String regex = StringResolver.GetString(-128704199);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            for (Match ma = rx.Match(mangaString); ma.Success; ma = ma.NextMatch())
            {
                LinkItem link = new LinkItem();

                link.Url(HttpUtility.HtmlDecode(ma.Groups[1].Value.Trim()));
                // Unlike GetItems, the title here is trimmed before decoding.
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
            string webPage = HttpFetcher.DownloadPageEncoded(link.Url(), null, SiteSettings.Proxy, false, SaveCookies, pageEncoding);
            // A chapter page without the marker, or an empty page, gives null.
            if (webPage == String.Empty || !webPage.Contains(StringResolver.GetString(-128684749)))
            {
                return null;
            }
            List<String> imageLinkList = new List<string>();
            string regex = StringResolver.GetString(-128704173);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            for (Match ma = rx.Match(webPage); ma.Success; ma = ma.NextMatch())
            {
                String newLink = ma.Groups[1].Value.Trim();
                // The substring is replaced with "/", and unlike BoardScraper no HTML decoding
                // follows, so entities stay as they are in the link.
                newLink = newLink.Replace(StringResolver.GetString(-128684770), "/");
                imageLinkList.Add(newLink);
            }
            return imageLinkList;
        }
        catch
        {
            return null;
        }
    }
    #endregion
}
