/*
 * Scrapes a site whose title pages hold both metadata and the chapter list, so FillDetails parses
 * one download and hands the same HTML to NormalizeUrl. Redirects are followed and cookies are not
 * saved. GetDownloadLinks builds image URLs straight from a chapter page without further requests.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class ListingScraper : SiteScraper3
{

    public ListingScraper()
    {
        SiteName = StringResolver.GetString(-128693519);
        ReferrerUrl = StringResolver.GetString(-128651099);
        BaseUrl = StringResolver.GetString(-128651112);
        // This false is passed through every DownloadPage call below.
        SaveCookies = false;
        FollowRedirects = true;
    }

    public override List<Chapter> GetItems()
    {
        var text = HttpFetcher.DownloadPage(StringResolver.GetString(-128651013), null, SiteSettings.Proxy, false, SaveCookies);
        if (text == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            var list = new List<Chapter>();
            var pattern = StringResolver.GetString(-128650909);
            for (var match = new Regex(pattern, RegexOptions.IgnoreCase).Match(text); match.Success; match = match.NextMatch())
            {
                var chapter = new Chapter();
                // URLs are taken as captured, only decoded, with no base prefix.
                chapter.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
                chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                list.Add(chapter);
            }

            return list;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        var text = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, SaveCookies);
        var text2 = string.Empty;
        if (text == string.Empty)
        {
            text2 = string.Format(StringResolver.GetString(-128687567), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text2);
            }
            else
            {
                ErrorLog.ShowMessage(text2);
            }

            return null;
        }

        // This is whole-page equality, not the Contains check used by the other scrapers here, so
        // only a page that equals Setting26 exactly takes this path.
        if (text == Constants.Setting26)
        {
            text2 = string.Format(StringResolver.GetString(-128687608), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text2);
            }
            else
            {
                ErrorLog.ShowMessage(text2);
            }

            chapter.Title(string.Empty);
            return chapter;
        }

        try
        {
            chapter.Author(string.Empty);
            chapter.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650863), StringResolver.GetString(-128683700)))).Trim());
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650866), StringResolver.GetString(-128683700)))).Trim());
            // Separators are normalized before tags are stripped and entities decoded.
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650777), StringResolver.GetString(-128703500))))).Trim());
            chapter.CoverUrl(TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650815), StringResolver.GetString(-128686981)));
            // The title page already downloaded is parsed for chapter links, so no second request
            // is made.
            chapter.Chapters(NormalizeUrl(text));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            text2 = string.Format(StringResolver.GetString(-128687005), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text2);
            }
            else
            {
                ErrorLog.ShowMessage(text2);
            }

            return null;
        }

        return chapter;
    }

    public override List<LinkItem> NormalizeUrl(string source)
    {
        try
        {
            var list = new List<LinkItem>();
            var pattern = StringResolver.GetString(-128650693);
            // Group 1 is the title and group 2 a relative URL, the reverse of GetItems' order.
            // Each URL is prefixed with the same string assigned to BaseUrl.
            for (var match = new Regex(pattern, RegexOptions.IgnoreCase).Match(source); match.Success; match = match.NextMatch())
            {
                var link = new LinkItem();
                link.Title(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
                link.Url(StringResolver.GetString(-128651112) + HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
                list.Add(link);
            }

            return list;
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
            var text = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            if (text == string.Empty)
            {
                return null;
            }

            var list = new List<string>();
            // text2 is a shared URL prefix taken from the page, and text3 is the section that
            // lists the page files.
            var text2 = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650648), StringResolver.GetString(-128686981));
            var text3 = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650659), StringResolver.GetString(-128650570));
            var pattern = StringResolver.GetString(-128712430);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (var match = regex.Match(text3); match.Success; match = match.NextMatch())
            {
                var text4 = match.Groups[1].Value.Trim();
                // Each captured value is cut to end four characters past where a token starts; a
                // token at index 10 keeps indices 0 to 13. If the token is missing, IndexOf gives
                // -1, so the first three characters are kept. If the value has fewer than num
                // characters, Remove throws and the method returns null.
                var num = text4.IndexOf(StringResolver.GetString(-128654694)) + 4;
                text4 = text4.Remove(num, text4.Length - num);
                // The final URL is the prefix plus the truncated value, with no per-page request,
                // unlike the ChapterFetcher path elsewhere.
                var item = text2 + text4;
                list.Add(item);
            }

            return list;
        }
        catch
        {
            return null;
        }
    }
}
