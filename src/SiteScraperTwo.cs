/*
 * Scrapes a site where each catalogue entry is handled as a single chapter. GetItems finds
 * category links on a start page, then walks every category and its numbered pages, adding entries
 * through AddItems. FillDetails makes no request and replaces the item's chapter list with one
 * link to the item itself. GetDownloadLinks reads image URLs straight from that page, and
 * NormalizeUrl returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class SiteScraperTwo : SiteScraper3
{
    public SiteScraperTwo()
    {
        this.SiteName = StringResolver.GetString(-128696055);
        this.ReferrerUrl = StringResolver.GetString(-128654464);
        this.BaseUrl = StringResolver.GetString(-128654348);
        this.SaveCookies = true;
    }

    public override List<Chapter> GetItems()
    {
        string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128654380), null, SiteSettings.Proxy, false, this.SaveCookies);
        if (page == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        List<string> categoryUrls = new List<string>();

        // Category links are collected outside the try block, so an exception here is not caught
        // by this method.
        string pattern = StringResolver.GetString(-128654277);
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

        Match match;
        match = regex.Match(page);
        while (match.Success)
        {
            categoryUrls.Add(HttpUtility.HtmlDecode(StringResolver.GetString(-128654224) + match.Groups[1].Value.Trim()));

            match = match.NextMatch();
        }

        try
        {
            List<Chapter> items = new List<Chapter>();
            foreach (string categoryUrl in categoryUrls)
            {
                page = HttpFetcher.DownloadPage(categoryUrl, null, SiteSettings.Proxy, false, this.SaveCookies);

                string pageCountText = TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128654253));
                int pageCount = NumberParser.ParseInt(pageCountText, 0);

                this.AddItems(page, items);

                // Pages 2 to pageCount are requested by formatting the page number into a suffix
                // on the category URL. Each category's count is read from its own first page.
                for (int pageNumber = 2; pageNumber <= pageCount; pageNumber++)
                {
                    page = HttpFetcher.DownloadPage(categoryUrl + string.Format(StringResolver.GetString(-128654186), pageNumber.ToString()), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
                    if (page != string.Empty)
                    {
                        this.AddItems(page, items);
                    }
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
    /// Appends matches to the shared list. The same prefix used for the category links turns group
    /// 1 into an absolute URL.
    /// </summary>
    private void AddItems(string page, List<Chapter> items)
    {
        string pattern = StringResolver.GetString(-128654196);
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

        Match match = regex.Match(page);

        while (match.Success)
        {
            Chapter item = new Chapter();

            item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128654224) + match.Groups[1].Value.Trim()));
            item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));

            items.Add(item);

            match = match.NextMatch();
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showMessage)
    {
        LinkItem link = new LinkItem();
        link.Title(chapter.Title());
        link.Url(chapter.Url());

        // Any existing chapter links are discarded, so repeated calls leave exactly one link.
        chapter.Chapters().Clear();
        chapter.Chapters().Add(link);

        // Blocks the calling thread for 500 ms on each call, so filling 20 items takes at least 10
        // seconds.
        System.Threading.Thread.Sleep(500);

        return chapter;
    }

    public override List<LinkItem> NormalizeUrl(string page)
    {
        return new List<LinkItem>();
    }

    public override List<string> GetDownloadLinks(LinkItem link)
    {
        try
        {
            string page = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
            // A page without this marker is handled like a failed download and gives null.
            if (page == string.Empty || !page.Contains(StringResolver.GetString(-128653969)))
            {
                return null;
            }

            List<string> imageUrls = new List<string>();

            string pattern = StringResolver.GetString(-128653986);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(page);
            while (match.Success)
            {
                // Image URLs are taken as matched and trimmed, with no prefix and no decoding.
                imageUrls.Add(match.Groups[1].Value.Trim());

                match = match.NextMatch();
            }

            return imageUrls;
        }
        catch
        {
            return null;
        }
    }
}
