/*
 * Scrapes one site with regular expressions only, with cookies kept and FollowRedirects set.
 * GetItems lists titles with duplicates removed. FillDetails fills a Chapter's metadata and its
 * chapter list from a single detail page through NormalizeUrl. GetDownloadLinks reads image URLs
 * straight out of a chapter page. Relative URLs from the listing and chapter regexes get the same
 * resolved prefix.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class ListingSite : SiteScraper3
{
    public ListingSite()
    {
        this.SiteName = StringResolver.GetString(-128695431);
        this.ReferrerUrl = StringResolver.GetString(-128622002);
        this.SaveCookies = true;
        this.FollowRedirects = true;
    }
    // List Manga
    public override List<Chapter> GetItems()
    {
        // A single catalog page with no pagination; an empty download shows a message and returns
        // null.
        String html = HttpFetcher.DownloadPage(StringResolver.GetString(-128621917), null, SiteSettings.Proxy, false, this.SaveCookies);

        if (html == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }
        try
        {
            List<Chapter> items = new List<Chapter>();
            String pattern = StringResolver.GetString(-128621943);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(html);
            // Keeps the first match for each URL; a later match with the same full URL is dropped
            // together with its title. Example: two links to one title on the page give one
            // Chapter.
            HashSet<String> seenUrls = new HashSet<String>();

            for (; match.Success; match = match.NextMatch())
            {
                Chapter item = new Chapter();

                // The captured path is HTML-decoded and prefixed before the duplicate check, so
                // the check compares full URLs.
                item.Url(StringResolver.GetString(-128621817) + HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));

                if (seenUrls.Add(item.Url()))
                {
                    item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                    items.Add(item);
                }
            }
            return items;
        }
        catch (Exception)
        {
            // Any parse exception discards the list, shows a message and returns null.
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));

            return null;
        }

    }
    // Info Manga
    public override Chapter FillDetails(Chapter item, bool showMessage)
    {
        // Errors are shown or only logged depending on showMessage. Returns null on a failed
        // download or parse, and the item with an empty Title when Constants.Setting26 appears in
        // the page.
        String html = HttpFetcher.DownloadPage(item.Url(), null, SiteSettings.Proxy, true, this.SaveCookies);
        String message = String.Empty;

        if (html == String.Empty)
        {
            message = String.Format(StringResolver.GetString(-128687567), item.Title(), this.SiteName);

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
            message = String.Format(StringResolver.GetString(-128687608), item.Title(), this.SiteName);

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
            // Status is not set here. Genres come from the first regex group, and author and
            // summary from the text between markers, with tags stripped and entities decoded.
            item.Genres(TextExtractor.MatchFirstGroup(html, StringResolver.GetString(-128621725)));

            item.Author(HttpUtility.HtmlDecode(
                 TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html
                 , StringResolver.GetString(-128621645), StringResolver.GetString(-128687462)))));

            item.Artist(item.Author());

            item.Summary(
                HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.CollapseWhitespace(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128656689), StringResolver.GetString(-128687462))))).Trim());

            item.CoverUrl(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128621656), StringResolver.GetString(-128686981)));

            // The chapter list comes from the same HTML through NormalizeUrl; if that returns
            // null, reading Count throws and the catch reports a failure.
            item.Chapters(this.NormalizeUrl(html));
            item.ChapterCount(item.Chapters().Count.ToString());
        }
        catch
        {
            message = String.Format(StringResolver.GetString(-128687005), item.Title(), this.SiteName);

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
    // List Chaper
    public override List<LinkItem> NormalizeUrl(string html)
    {
        try
        {
            // Parses chapter links from a detail page. Group 1 is a relative path, decoded and
            // prefixed like the listing URLs, and group 2 is the title; any exception returns
            // null.
            List<LinkItem> links = new List<LinkItem>();

            String pattern = StringResolver.GetString(-128621585);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                LinkItem link = new LinkItem();

                link.Url(String.Concat(StringResolver.GetString(-128621817), HttpUtility.HtmlDecode(match.Groups[1].Value)));
                link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));

                links.Add(link);
            }

            return links;
        }
        catch
        {
            return null;
        }
    }
    // Link Image Chapter
    public override List<String> GetDownloadLinks(LinkItem chapter)
    {
        try
        {
            // The page must be non-empty and contain a marker, otherwise null is returned. Group 1
            // of each match is added unchanged, without decoding, and no ChapterFetcher is used,
            // unlike in the other two site classes.
            String html = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
            if (html == String.Empty || !html.Contains(StringResolver.GetString(-128621471)))
            {
                return null;
            }

            List<String> links = new List<String>();
            String pattern = StringResolver.GetString(-128621485);
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                links.Add(match.Groups[1].Value);
            }

            return links;
        }
        catch
        {
            return null;
        }
    }

}
