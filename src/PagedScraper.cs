/*
 * Scrapes a site whose chapter list is split over several pages and whose chapters span several
 * viewer pages. FillDetails reads metadata from the first title page and calls CollectPages, which
 * follows the pagination links found there with one download per page. GetDownloadLinks first
 * lists a chapter's viewer pages. It then downloads each one, appends a formatted suffix to every
 * image URL found, and logs progress through LogHandler.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class PagedScraper : SiteScraper3
{

    public PagedScraper()
    {
        SiteName = StringResolver.GetString(-128694503);
        ReferrerUrl = StringResolver.GetString(-128650562);
        BaseUrl = StringResolver.GetString(-128650606);
        SaveCookies = true;
        FollowRedirects = true;
        IsActive = true;
    }

    public override List<Chapter> GetItems()
    {
        var text = HttpFetcher.DownloadPage(StringResolver.GetString(-128650510), null, SiteSettings.Proxy, false, SaveCookies);
        if (text == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            var list = new List<Chapter>();
            var pattern = StringResolver.GetString(-128650532);
            for (var match = new Regex(pattern, RegexOptions.IgnoreCase).Match(text); match.Success; match = match.NextMatch())
            {
                var chapter = new Chapter();
                // The captured path is prefixed with a fixed site string, which CollectPages also
                // uses for absolute chapter links.
                chapter.Url(StringResolver.GetString(-128650384) + match.Groups[1].Value.Trim());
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

        if (text.Contains(Constants.Setting26))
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
            // Author, artist and genres are trimmed of spaces and commas at both ends, so ", A, B
            // ," becomes "A, B".
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(text, StringResolver.GetString(-128650406))).Trim(' ', ','));
            chapter.Artist(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(text, StringResolver.GetString(-128650346))).Trim(' ', ','));
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(text, StringResolver.GetString(-128650286))).Trim(' ', ','));
            // The summary is trimmed before tags are removed, so whitespace left where tags were
            // is kept.
            chapter.Summary(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650195), StringResolver.GetString(-128703500)))).Trim()));
            chapter.Status(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(text, StringResolver.GetString(-128650228))).Trim());
            chapter.CoverUrl(TextExtractor.MatchFirstGroup(text, StringResolver.GetString(-128650167)).Trim());
            chapter.Chapters(CollectPages(chapter, text));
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
        return new List<LinkItem>();
    }

    /// <summary>
    /// Gathers chapter links across the paginated listing. Pagination URLs are read once, from the
    /// first page's pager section, and later pages are not searched for more pager links. Each pass
    /// narrows the current page to its chapter section and parses it.
    /// </summary>
    public List<LinkItem> CollectPages(Chapter chapter, string text)
    {
        try
        {
            var text2 = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650109), StringResolver.GetString(-128703500));
            var list = new List<string>();
            var pattern = StringResolver.GetString(-128649988);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (var match = regex.Match(text2); match.Success; match = match.NextMatch())
            {
                list.Add(match.Groups[1].Value.Trim());
            }

            var list2 = new List<LinkItem>();
            // text starts as the title page passed from FillDetails and is replaced by each
            // downloaded page in turn.
            do
            {
                text = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128650043), StringResolver.GetString(-128686936));
                // The marker decides the link form. Without it, group 1 is appended to the chapter
                // URL after a separator; with it, group 1 is prefixed with the site string used in
                // GetItems.
                var flag = text.Contains(StringResolver.GetString(-128649952));
                if (!flag)
                {
                    pattern = StringResolver.GetString(-128649870);
                }
                else
                {
                    pattern = StringResolver.GetString(-128649910);
                }

                regex = new Regex(pattern, RegexOptions.IgnoreCase);
                for (var match = regex.Match(text); match.Success; match = match.NextMatch())
                {
                    var link = new LinkItem();
                    if (!flag)
                    {
                        link.Url(chapter.Url() + StringResolver.GetString(-128649739) + match.Groups[1].Value.Trim());
                    }
                    else
                    {
                        link.Url(StringResolver.GetString(-128650384) + match.Groups[1].Value.Trim());
                    }

                    link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                    list2.Add(link);
                }

                // Pager URLs are used front to back. Three of them give four passes, and the last
                // pass ends the loop when the list is empty and text is set to empty. An empty
                // download stops the loop at once and keeps the links gathered so far.
                if (list.Count > 0)
                {
                    text = HttpFetcher.DownloadPage(list[0], null, SiteSettings.Proxy, false, SaveCookies);
                    if (text == string.Empty)
                    {
                        break;
                    }

                    list.RemoveAt(0);
                }
                else
                {
                    text = string.Empty;
                }
            } while (text != string.Empty);

            return list2;
        }
        catch
        {
            // Errors give an empty list rather than null, so FillDetails still succeeds, with a
            // count of 0.
            return new List<LinkItem>();
        }
    }

    public override List<string> GetDownloadLinks(LinkItem link)
    {
        try
        {
            var text = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            // A page without the marker yields null.
            if (text == string.Empty || !text.Contains(StringResolver.GetString(-128649756)))
            {
                return null;
            }

            var list = new List<string>();
            text = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128649756), StringResolver.GetString(-128686677));
            var pattern = StringResolver.GetString(-128697951);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);

            for (var match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                list.Add(match.Groups[1].Value.Trim());
            }

            var list2 = new List<string>();
            for (var i = 0; i < list.Count; i++)
            {
                // Viewer page URLs are link URL + captured value + a fixed suffix, with no
                // separator added.
                list2.Add(link.Url() + list[i] + StringResolver.GetString(-128649789));
            }

            var list3 = new List<string>();
            // num numbers viewer pages from 1 for both the progress message and the per-page label
            // held in empty.
            var num = 1;
            var empty = string.Empty;
            foreach (var item in list2)
            {
                LogHandler(string.Format(StringResolver.GetString(-128696933), link.Title(), num));
                empty = string.Format(StringResolver.GetString(-128699109), num);
                text = HttpFetcher.DownloadPage(item, null, SiteSettings.Proxy, false, SaveCookies);
                var empty2 = string.Empty;
                pattern = StringResolver.GetString(-128649777);
                regex = new Regex(pattern, RegexOptions.IgnoreCase);
                var match = regex.Match(text);
                // num2 restarts for each viewer page, so images are numbered from 1 within their
                // page.
                var num2 = 0;
                for (; match.Success; match = match.NextMatch())
                {
                    num2++;
                    var text2 = match.Groups[1].Value.Trim();
                    // The format receives zeros, the last three characters of the image URL, the
                    // page label and the image number twice. An image URL shorter than three
                    // characters makes Substring throw, and the whole method returns null.
                    empty2 = string.Format(StringResolver.GetString(-128649616), 0, 0, 0, 0, text2.Substring(text2.Length - 3, 3), empty, 0, 0, num2, num2);
                    list3.Add(text2 + empty2);
                }

                num++;
            }

            return list3;
        }
        catch
        {
            // Any exception discards the links already gathered from earlier viewer pages.
            return null;
        }
    }
}
