/*
 * Scrapes one site in four stages. GetItems downloads a fixed listing page and turns every regex
 * match into a Chapter holding a URL and a title. FillDetails downloads one item's page and fills
 * its author, artist, genres, summary, status, cover and chapter list. NormalizeUrl pulls the
 * chapter links out of that same page, and GetDownloadLinks turns one chapter page into a list of
 * image URLs. FillDetails and GetDownloadLinks share a login retry: if a marker string is on the
 * page, they post a fixed form body with Cookies and download the page again. Failures reach
 * callers as null.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public sealed class BoardScraper : SiteScraper3
{
    #region Initialization

    public BoardScraper()
    {
        SiteName = StringResolver.GetString(-128693938);
        ReferrerUrl = StringResolver.GetString(-128701860);
        // Every HttpFetcher call in this class passes SaveCookies as its last argument.
        SaveCookies = true;
        FollowRedirects = true;
    }

    #endregion

    #region Method

    public override List<Chapter> GetItems()
    {
        // An empty string is the failure value tested next. A null page would pass that test, but
        // Regex.Match then throws ArgumentNullException, which the catch turns into the second
        // message and a null result.
        String webPage = HttpFetcher.DownloadPage(StringResolver.GetString(-128701773), Cookies, SiteSettings.Proxy, false, SaveCookies);
        if (webPage == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            List<Chapter> itemList = new List<Chapter>();
            String regex = StringResolver.GetString(-128701813);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            // Group 1 must hold the URL and group 2 the title. Asking for a group the pattern
            // lacks gives an unsuccessful group with an empty Value, not an exception.
            for (Match ma = rx.Match(webPage); ma.Success; ma = ma.NextMatch())
            {
                Chapter item = new Chapter();

                // The URL is trimmed before decoding, and the title below is decoded before
                // trimming. So whitespace produced by an entity, such as &nbsp; becoming U+00A0,
                // is trimmed from titles but not from URLs.
                item.Url(HttpUtility.HtmlDecode(ma.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value).Trim());

                itemList.Add(item);
            }
            // A page with no matches gives an empty list, which is distinct from the null returned
            // on failure.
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
        // The first request passes null cookies. Only the retry after the login post sends
        // Cookies.
        String webPage = HttpFetcher.DownloadPage(item.Url(), null, SiteSettings.Proxy, true, SaveCookies);
        String loginUrl;
        if (webPage.Contains(StringResolver.GetString(-128701638)))
        {
            loginUrl = StringResolver.GetString(-128701665);
            // The response to the post is thrown away. The next line overwrites it with a fresh
            // download of the item page, this time with Cookies.
            webPage = HttpFetcher.PostPage(loginUrl, StringResolver.GetString(-128701516), Cookies, SiteSettings.Proxy, true, SaveCookies);
            webPage = HttpFetcher.DownloadPage(item.Url(), Cookies, SiteSettings.Proxy, true, SaveCookies);
        }

        String error = String.Empty;
        // An empty page is logged quietly or shown to the user, depending on showErrors, and ends
        // with null.
        if (webPage == String.Empty)
        {
            error = String.Format(StringResolver.GetString(-128687567), item.Title(), SiteName);

            if (!showErrors)
                ErrorLog.LogError(error);
            else
                ErrorLog.ShowMessage(error);
            return null;
        }

        // When the page contains Constants.Setting26, the item is returned with its title cleared
        // instead of null. The empty title is the only thing that sets this case apart from a
        // normal result.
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
            // This block is extracted once and reused for two fields: the author, through
            // GetGenres, and the status regex.
            String infoBlock = TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128701526), StringResolver.GetString(-128685595));
            // GetGenres joins every group-1 match found in the block, so the author can be a list
            // of several names.
            item.Author(GetGenres(infoBlock));
            item.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128701541), StringResolver.GetString(-128683700)))).Trim());
            item.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128701555), StringResolver.GetString(-128685595)))).Trim());
            // Separators are normalized before tags are removed, and the text is decoded and
            // trimmed last.
            item.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(webPage, StringResolver.GetString(-128701471), StringResolver.GetString(-128701389))))).Trim());
            item.Status(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(infoBlock, StringResolver.GetString(-128701383))).Trim());
            // The raw status is compared exactly and case-sensitively with one resolved string. A
            // match stores one fixed value, and anything else, including an empty status, stores
            // another. So only two status values can come out.
            if (item.Status() == StringResolver.GetString(-128701435))
            {
                item.Status(StringResolver.GetString(-128701344));
            }
            else
            {
                item.Status(StringResolver.GetString(-128687156));
            }
            item.CoverUrl(TextExtractor.MatchFirstGroup(webPage, StringResolver.GetString(-128701360)).Trim());
            // If NormalizeUrl fails it returns null. The Count on the next line then throws
            // NullReferenceException, and the catch makes the whole call return null.
            item.Chapters(NormalizeUrl(webPage));
            // The count is stored as text; 12 links give "12".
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

    public override String GetGenres(String mangaString)
    {
        try
        {
            String name = String.Empty;
            String regex = StringResolver.GetString(-128701295);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            for (Match ma = rx.Match(mangaString); ma.Success; ma = ma.NextMatch())
            {
                // Concatenating a Group uses its Value. A resolved separator is appended after
                // every match, the last one included.
                name += ma.Groups[1] + StringResolver.GetString(-128685562);
            }
            // The last two characters of the joined text are dropped. With no matches, name is
            // empty, Substring(0, -2) throws ArgumentOutOfRangeException, and the catch returns
            // String.Empty.
            return HttpUtility.HtmlDecode(name.Substring(0, name.Length - 2)).Trim();
        }
        catch
        {
            return String.Empty;
        }
    }

    public override List<LinkItem> NormalizeUrl(String mangaString)
    {
        try
        {
            List<LinkItem> linkList = new List<LinkItem>();
            String regex = StringResolver.GetString(-128701186);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            // Same match loop as GetItems, but it builds LinkItem objects from the item page. Any
            // exception gives null, not a partial list.
            for (Match ma = rx.Match(mangaString); ma.Success; ma = ma.NextMatch())
            {
                LinkItem link = new LinkItem();

                link.Url(HttpUtility.HtmlDecode(ma.Groups[1].Value.Trim()));
                link.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value).Trim());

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
            // Everything, including a null page or a failed login retry, sits inside the try, so
            // any failure gives null.
            String webPage = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            String loginUrl;
            if (webPage.Contains(StringResolver.GetString(-128701638)))
            {
                loginUrl = StringResolver.GetString(-128701665);
                webPage = HttpFetcher.PostPage(loginUrl, StringResolver.GetString(-128701516), Cookies, SiteSettings.Proxy, true, SaveCookies);
                webPage = HttpFetcher.DownloadPage(link.Url(), Cookies, SiteSettings.Proxy, true, SaveCookies);
            }
            List<String> imageLinkList = new List<string>();
            String regex = StringResolver.GetString(-128701122);
            Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
            for (Match ma = rx.Match(webPage); ma.Success; ma = ma.NextMatch())
            {
                String newLink = ma.Groups[1].Value.Trim();
                // The resolved substring is replaced with "/" while the text is still
                // HTML-encoded, and decoding happens afterwards.
                newLink = newLink.Replace(StringResolver.GetString(-128684770), "/");
                newLink = HttpUtility.HtmlDecode(newLink);
                imageLinkList.Add(newLink);
            }
            // Image links keep the order they have on the page.
            return imageLinkList;
        }
        catch
        {
            return null;
        }
    }
    #endregion
}
