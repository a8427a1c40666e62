/*
 * Scrapes a site whose catalogue is split over numbered pages and whose chapter list lives on a
 * separate page. GetItems reads the first catalogue page, takes the page count from it, and adds
 * items from each further page through AddItems. FillDetails parses metadata from the item page
 * and calls NormalizeUrl, which downloads the linked list page and parses it with the catalogue
 * pattern. GetDownloadLinks joins an image base taken from the chapter page with each matched
 * image name. FollowRedirects is enabled for this site.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text.RegularExpressions;

public sealed class SiteScraperThree : SiteScraper3
{
    public SiteScraperThree()
    {
        this.SiteName = StringResolver.GetString(-128693613);
        this.ReferrerUrl = StringResolver.GetString(-128653892);
        this.SaveCookies = true;
        this.FollowRedirects = true;
    }

    public override List<Chapter> GetItems()
    {
        string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128653908), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
        if (page == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            List<Chapter> items = new List<Chapter>();
            // The page count is read from the first page only, with 0 passed to ParseInt as the
            // fallback value.
            string pageCountText = TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128653829));
            int pageCount = NumberParser.ParseInt(pageCountText, 0);

            this.AddItems(page, items);

            // The loop starts at 2 because the first page is already parsed. A count of 0 or 1
            // skips the loop entirely, while a count of 3 downloads pages 2 and 3 by appending the
            // number to a fixed URL prefix.
            for (int pageNumber = 2; pageNumber <= pageCount; pageNumber++)
            {
                page = HttpFetcher.DownloadPage(StringResolver.GetString(-128653763) + pageNumber.ToString(), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
                // A page that fails to download is skipped without a message, so the returned list
                // can be partial.
                if (page != string.Empty)
                {
                    this.AddItems(page, items);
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
    /// Appends to the caller's list rather than returning one, so items from all pages accumulate
    /// in order. NormalizeUrl uses the same pattern id.
    /// </summary>
    private void AddItems(string page, List<Chapter> items)
    {
        string pattern = StringResolver.GetString(-128653813);
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
        Match match = regex.Match(page);
        while (match.Success)
        {
            Chapter item = new Chapter();

            // HTML-decoding runs after the prefix is added, and trimming runs after decoding.
            // NormalizeUrl instead decodes only group 1 and adds the prefix afterwards.
            item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128653732) + match.Groups[1].Value).Trim());
            item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());

            items.Add(item);

            match = match.NextMatch();
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showMessage)
    {
        string page = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, this.SaveCookies);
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
            // Three fields end at one shared marker. The summary ends at another marker and passes
            // through NormalizeSeparators first.
            chapter.AlternativeNames(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653640), StringResolver.GetString(-128685595)))).Trim());
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653652), StringResolver.GetString(-128685595)))).Trim());
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653695), StringResolver.GetString(-128685595)))).Trim());
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653574), StringResolver.GetString(-128683700))))).Trim());
            // The cover URL is used as extracted, with no prefix, decoding or trimming.
            chapter.CoverUrl(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653591), StringResolver.GetString(-128686981)));
            // This makes a second request, for the list page, inside the same try block.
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

    public override List<LinkItem> NormalizeUrl(string page)
    {
        try
        {
            // The list page path is cut from the detail page and joined to the site prefix before
            // downloading.
            string listPage = HttpFetcher.DownloadPage(StringResolver.GetString(-128653732) + TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653625), StringResolver.GetString(-128683487)), null, SiteSettings.Proxy, true, this.SaveCookies);

            List<LinkItem> items = new List<LinkItem>();

            // Same pattern as AddItems, so list-page entries use the same group layout: 1 for the
            // link, 2 for the title.
            string pattern = StringResolver.GetString(-128653813);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(listPage);
            while (match.Success)
            {
                LinkItem item = new LinkItem();

                item.Url(StringResolver.GetString(-128653732) + HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());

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
            string page = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
            if (page == string.Empty)
            {
                return null;
            }

            // Image names are collected first. A single base, read once from the page, is then
            // prefixed to each name in match order.
            List<string> imageNames = new List<string>();

            string pattern = StringResolver.GetString(-128653509);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(page);
            while (match.Success)
            {
                imageNames.Add(match.Groups[1].Value);

                match = match.NextMatch();
            }

            string imageBase = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653544), StringResolver.GetString(-128683487));
            List<string> imageUrls = new List<string>();
            foreach (string imageName in imageNames)
            {
                imageUrls.Add(imageBase + imageName);
            }

            return imageUrls;
        }
        catch
        {
            return null;
        }
    }
}
