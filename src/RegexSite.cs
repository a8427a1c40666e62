/*
 * Scrapes one site with inline and resolved regular expressions, passing this.Cookies with every
 * download. GetItems parses a single catalog page. FillDetails reads metadata from markers in the
 * detail page and gets its chapters through CollectAllLinks, which keeps downloading numbered
 * pages while a paging marker is present and parses each one with CollectLinksFromPage.
 * GetDownloadLinks pulls file URLs out of a script block and hands them to ChapterFetcher.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class RegexSite : SiteScraper3
{
    public RegexSite()
    {
        this.SiteName = StringResolver.GetString(-128680043);
        this.ReferrerUrl = StringResolver.GetString(-128698425);
        this.SaveCookies = false;
    }

    public override List<Chapter> GetItems()
    {
        String html = HttpFetcher.DownloadPage(StringResolver.GetString(-128698309), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);

        if (html == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }
        try
        {
            List<Chapter> items = new List<Chapter>();
            // Matches an anchor opening with "<a s", then, within short lazy spans, an "f=" and an
            // "h" before a quote. Group 1 is the quoted value of 2 to 200 characters, and group 2
            // is 2 to 200 characters of link text up to the next "<". The bounded lazy quantifiers
            // keep a match from running across far-apart tags.
            String pattern = @"<a s.{2,20}?f=.{2,200}?h.{0,2}?""(.{2,200}?)"">(.{2,200}?)<";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                Chapter item = new Chapter();

                item.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());

                items.Add(item);
            }

            return items;
        }
        catch (Exception)
        {
            // Any exception discards the list and returns null after a message.
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));

            return null;
        }

    }

    public override Chapter FillDetails(Chapter item, bool showMessage)
    {
        // Errors are shown or only logged depending on showMessage. Returns null on failure, and
        // the item with an empty Title when Constants.Setting26 appears.
        String html = HttpFetcher.DownloadPage(item.Url(), this.Cookies, SiteSettings.Proxy, true, this.SaveCookies);
        String message = String.Empty;

        if (html == String.Empty)
        {
            message = String.Format(
                StringResolver.GetString(-128687567), item.Title(), this.SiteName);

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

        if (html.Contains(Constants.Setting26))
        {
            message = String.Format(
                StringResolver.GetString(-128687608), item.Title(), this.SiteName);

            if (!showMessage)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }

            item.Title(String.Empty);

            return item;
        }

        try
        {
            // Genres, author, summary and status are each read between their own start marker and
            // one shared end marker, then stripped of tags and entity-decoded.
            item.Genres(
                HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128698280), StringResolver.GetString(-128703500))))
                .Trim());

            item.Author(
                HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128698185), StringResolver.GetString(-128703500))))
                .Trim());

            // Repeats Replace until the string no longer occurs, which also covers occurrences
            // that a single pass leaves behind.
            while (item.Author().Contains(StringResolver.GetString(-128702832)))
            {
                item.Author(item.Author().Replace(StringResolver.GetString(-128702832), StringResolver.GetString(-128683592)));
            }

            item.Artist(item.Author());

            item.Summary(
                HttpUtility.HtmlDecode(
                    TextExtractor.RemoveTags(
                        TextExtractor.CollapseWhitespace(
                            TextExtractor.ExtractBetween(html, StringResolver.GetString(-128698221), StringResolver.GetString(-128703500)
                            )))).Trim());

            item.Status(
                HttpUtility.HtmlDecode(
                    TextExtractor.RemoveTags(
                        TextExtractor.ExtractBetween(
                            html, StringResolver.GetString(-128698228), StringResolver.GetString(-128703500))))
                .Trim());
            item.CoverUrl(
                TextExtractor.MatchFirstGroup(
                    html, StringResolver.GetString(-128698133)).Trim());

            // Passes the item URL so that CollectAllLinks can build the numbered page URLs from
            // it.
            item.Chapters(this.CollectAllLinks(item.Url(), html));
            item.ChapterCount(item.Chapters().Count.ToString());
        }
        catch (Exception)
        {
            message = String.Format(
                StringResolver.GetString(-128687005), item.Title(), this.SiteName);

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

        return item;
    }

    /// <summary>
    /// Returns an empty list; chapter links come from CollectAllLinks instead.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string html)
    {
        return new List<LinkItem>();
    }

    /// <summary>
    /// Without the paging marker, only the given page is parsed. With it, page 1 is parsed and
    /// pages 2, 3 and so on are downloaded until one lacks the marker, and that last page is parsed
    /// too. Example: if pages 1 to 3 carry the marker and page 4 does not, pages 2, 3 and 4 are
    /// fetched and all four are parsed. An empty download also ends the loop, since it holds no
    /// marker. Any exception returns null.
    /// </summary>
    public List<LinkItem> CollectAllLinks(String url, String html)
    {
        try
        {
            List<LinkItem> links = new List<LinkItem>();

            if (html.Contains(StringResolver.GetString(-128698050)))
            {
                this.CollectLinksFromPage(html, links);
                int page = 2;

                while (html.Contains(StringResolver.GetString(-128698050)))
                {
                    // The page number is inserted by String.Format, so the URL and suffix together
                    // act as the format string.
                    html = HttpFetcher.DownloadPage(String.Format(url + StringResolver.GetString(-128698065), page.ToString()), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);

                    if (html != String.Empty)
                    {
                        this.CollectLinksFromPage(html, links);
                    }

                    page++;
                }
            }
            else
            {
                this.CollectLinksFromPage(html, links);
            }

            return links;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Narrows the HTML to the section between two markers, then reads each anchor. Group 1 is an
    /// href of 2 to 200 characters, and group 2 is 2 to 200 characters of text after the next short
    /// tag, up to "&lt;". Links are appended to the caller's list, so the pages accumulate in
    /// order.
    /// </summary>
    public void CollectLinksFromPage(String html, List<LinkItem> links)
    {
        html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128698081), StringResolver.GetString(-128703500));

        String pattern = @"<a href=""(.{2,200}?)"">.{0,200}?<.{0,2}?>(.{2,200}?)<";
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

        for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
        {
            LinkItem link = new LinkItem();

            link.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
            link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));

            links.Add(link);
        }
    }

    /// <summary>
    /// Returns null for an empty page, for a page without "var visibility" or on any exception. A
    /// page with no matching entries gives an empty list.
    /// </summary>
    public override List<String> GetDownloadLinks(LinkItem chapter)
    {
        try
        {
            String html = HttpFetcher.DownloadPage(chapter.Url(), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);

            if (html == String.Empty || !html.Contains("var visibility"))
            {
                return null;
            }

            List<string> links = new List<String>();
            List<string> pageUrls = new List<String>();

            // Cuts the HTML from "var visibility" to an end marker, so only that script block is
            // searched.
            html = TextExtractor.ExtractBetween(html, "var visibility", StringResolver.GetString(-128686677));

            // Matches pairs of the form "file":"…","title":" and keeps the file value, 40 to 200
            // characters long, as a page URL after HTML decoding.
            string pattern = @"file"":""(.{40,200})?"",""title"":""(.{2,200})";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                pageUrls.Add(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
            }

            ChapterFetcher fetcher;
            // ChapterFetcher is built only when at least one URL was found, and its FetchAll
            // results are appended to the returned list.
            if (pageUrls.Count > 0)
            {
                fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128697857), StringResolver.GetString(-128697876));
                links.AddRange(fetcher.FetchAll());
            }

            return links;
        }
        catch
        {
            return null;
        }
    }
}
