/*
 * Scrapes a comic site in three stages. GetItems walks numbered directory pages and collects title
 * and URL entries through getSite. FillDetails downloads one comic's page, fills its metadata and
 * builds its chapter list with NormalizeUrl, which can drop repeats via isDuplicate.
 * GetDownloadLinks turns a chapter page into page-image links, either by a direct regex or through
 * a ChapterFetcher. Failures are logged or shown according to showErrors, and several paths return
 * null.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class SiteScraper2 : SiteScraper3
{
    public SiteScraper2()
    {
        SiteName = "Affordable Manga";
        BaseUrl = "http://affordablemanga.com";
        ReferrerUrl = "http://affordablemanga.com/directory/";
        SaveCookies = true;
    }

    public override List<Chapter> GetItems()
    {
        string result = string.Empty;
        try
        {
            List<Chapter> list = new List<Chapter>();
            // Page numbers start at 1 and the loop has no upper bound. It stops only on an empty
            // response or one containing the not-found text.
            int page = 1;
            while (true)
            {
                result = HttpFetcher.DownloadPage("http://www.affordablemanga.com/manga-list/page-" + page.ToString(), Cookies, SiteSettings.Proxy, false, SaveCookies);
                if (result == string.Empty || result.Contains("Page not found"))
                {
                    break;
                }
                getSite(result, list);
                page++;
            }
            return list;
        }
        catch
        {
            // Any exception discards the entries already collected, so callers get null rather
            // than a partial list.
            ErrorLog.ShowMessage("Failed to get comic directory from " + SiteName + ". Please write detail information in \"Discussions\" part of the project page, http://code.google.com/p/manga-downloader/");
            return null;
        }
    }

    private void getSite(string page, List<Chapter> list)
    {
        // Group 1 is the link and group 2 the title. The optional group lets both title phrasings
        // match, and the lazy groups keep each match inside one anchor tag.
        string pattern = "<a href=\"(.*?)\" title=\"View detailed information about(?: the manga)? (.*?)\">";
        Regex r = new Regex(pattern, RegexOptions.IgnoreCase);
        for (Match m = r.Match(page); m.Success; m = m.NextMatch())
        {
            Chapter s = new Chapter();
            s.Url(HttpUtility.HtmlDecode(m.Groups[1].Value.Trim()));
            s.Title(HttpUtility.HtmlDecode(m.Groups[2].Value.Trim()));
            // Rewrites the bare host to its www form, the same host the directory requests use.
            s.Url(s.Url().Replace("affordablemanga.com/", "www.affordablemanga.com/"));
            list.Add(s);
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        // Unlike GetItems, this request passes no cookie container.
        string document = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, SaveCookies);
        string result = string.Empty;
        // An empty download counts as a failed fetch. Returning null tells the caller nothing was
        // filled.
        if (document == string.Empty)
        {
            result = string.Format("Failed to download comic information for {0}. ({1})", chapter.Title(), SiteName);
            if (!showErrors)
                ErrorLog.LogError(result);
            else
                ErrorLog.ShowMessage(result);
            return null;
        }
        else if (document.Contains(Constants.Setting26))
        {
            result = string.Format("{0} has an error on its host server. ({1})", chapter.Title(), SiteName);
            if (!showErrors)
                ErrorLog.LogError(result);
            else
                ErrorLog.ShowMessage(result);
            chapter.Title(string.Empty);
            return chapter;
        }

        try
        {
            // Each field is the text between its heading and the next closing paragraph tag, with
            // tags stripped, HTML decoded and trimmed. Alternative names also get one resolved
            // string replaced by another. If a later line throws, fields already set stay on the
            // chapter even though null is returned.
            chapter.AlternativeNames(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(document, "<h4>Alt. name:</h4>", "</p>"))).Trim().Replace(StringResolver.GetString(-128683592), StringResolver.GetString(-128685562)));
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(document, "<h4>Author:</h4>", "</p>"))).Trim());
            chapter.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(document, "<h4>Artist:</h4>", "</p>"))).Trim());
            // Genres have their separators normalized before the tags are removed.
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(document, "<h4>Genres:</h4>", "</p>")))).Trim());
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(document, "<h4>Description:</h4>", "</p>"))).Trim());
            chapter.CoverUrl(TextExtractor.MatchFirstGroup(document, StringResolver.GetString(-128648008)));
            // If NormalizeUrl returns null, the Count call below throws and the catch reports the
            // comic as failed.
            chapter.Chapters(NormalizeUrl(document));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            result = string.Format("Failed to get comic information for {0}. ({1})", chapter.Title(), SiteName);
            if (!showErrors)
                ErrorLog.LogError(result);
            else
                ErrorLog.ShowMessage(result);
            return null;
        }
        return chapter;
    }

    /// <summary>
    /// Builds the chapter links with one of two regexes, chosen by IsShowThumbnails. With
    /// IsSkipDuplicateLinks set, each candidate is checked only against links already accepted, so
    /// the first occurrence in page order wins.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string document)
    {
        try
        {
            List<LinkItem> list = new List<LinkItem>();
            if (SiteSettings.IsShowThumbnails)
            {
                string pattern = StringResolver.GetString(-128647964);
                Regex r = new Regex(pattern, RegexOptions.IgnoreCase);
                for (Match m = r.Match(document); m.Success; m = m.NextMatch())
                {
                    LinkItem c = new LinkItem();
                    c.Url(HttpUtility.HtmlDecode(m.Groups[2].Value.Trim()));
                    // The title joins a resolved prefix, group 1, a resolved separator and the
                    // decoded group 3. The URL comes from group 2.
                    c.Title(StringResolver.GetString(-128647754) + m.Groups[1].Value.Trim() + StringResolver.GetString(-128647746) + HttpUtility.HtmlDecode(m.Groups[3].Value.Trim()));
                    if (!SiteSettings.IsSkipDuplicateLinks || !isDuplicate(c, list))
                    {
                        list.Add(c);
                    }
                }
            }
            else
            {
                // Group 1 is the URL and group 2 the link text. A match needs the anchor to close
                // right before a closing h3 tag.
                string pattern = "<a href=\"(.*?)\" title=\"Read .*? online\">(.*?)</a></h3>";
                Regex r = new Regex(pattern, RegexOptions.IgnoreCase);
                for (Match m = r.Match(document); m.Success; m = m.NextMatch())
                {
                    LinkItem c = new LinkItem();
                    c.Url(HttpUtility.HtmlDecode(m.Groups[1].Value.Trim()));
                    c.Title(HttpUtility.HtmlDecode(m.Groups[2].Value.Trim()));
                    if (!SiteSettings.IsSkipDuplicateLinks || !isDuplicate(c, list))
                    {
                        list.Add(c);
                    }
                }
            }
            return list;
        }
        catch
        {
            // Any exception yields null, which FillDetails then treats as a failure.
            return null;
        }
    }

    /// <summary>
    /// Reads the chapter number between prefix and suffix, falling back to altSuffix; a title
    /// without a number is never a duplicate. It then looks for an accepted title holding the same
    /// prefix, number and either suffix. A last pass retries with the number's FormatNumber form.
    /// Exceptions count as not duplicate.
    /// </summary>
    private bool isDuplicate(LinkItem item, List<LinkItem> list)
    {
        try
        {
            string prefix = StringResolver.GetString(-128647679);
            string suffix = StringResolver.GetString(-128711751);
            string altSuffix = StringResolver.GetString(-128683592);
            string marker = StringResolver.GetString(-128647665);

            string number = TextExtractor.ExtractBetween(item.Title(), prefix, suffix).Trim();
            if (number == string.Empty)
            {
                number = TextExtractor.ExtractBetween(item.Title(), prefix, altSuffix).Trim();
            }
            if (number == string.Empty)
            {
                return false;
            }

            foreach (LinkItem other in list)
            {
                if (other.Title().Contains(prefix + number + suffix) || other.Title().Contains(prefix + number + altSuffix))
                {
                    if (other.Title().Contains(marker))
                    {
                        // When the matching title also carries marker, the candidate is a
                        // duplicate only if its text between marker and altSuffix appears after
                        // marker there too. The method returns at this point without checking
                        // later list entries.
                        string part = TextExtractor.ExtractBetween(item.Title(), marker, altSuffix).Trim();
                        return other.Title().Contains(marker + part + altSuffix);
                    }
                    return true;
                }
            }

            // ParseInt falls back to -1, so a number that does not parse skips the second pass
            // entirely.
            int value = NumberParser.ParseInt(number, -1);
            if (value > -1)
            {
                string text = TextExtractor.FormatNumber(value);
                foreach (LinkItem other in list)
                {
                    if (other.Title().Contains(prefix + text + suffix) || other.Title().Contains(prefix + text + altSuffix))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    public override List<string> GetDownloadLinks(LinkItem chaptr)
    {
        try
        {
            string document = HttpFetcher.DownloadPage(chaptr.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            // An empty download returns null. A page where nothing matches yields an empty list
            // instead.
            if (document == string.Empty)
            {
                return null;
            }

            List<string> _pageLink = new List<string>();
            List<string> datas = new List<string>();

            // The layout is chosen by whether the page contains a resolved marker string. In this
            // branch the page is narrowed to a section, group 1 of each match is collected, and
            // ChapterFetcher builds the final links from them using the scrambled path and jpg
            // extension.
            if (document.Contains(StringResolver.GetString(-128647558)))
            {
                document = TextExtractor.ExtractBetween(document, StringResolver.GetString(-128647597), StringResolver.GetString(-128686677));
                Regex r = new Regex(StringResolver.GetString(-128686523), RegexOptions.IgnoreCase);
                for (Match m = r.Match(document); m.Success; m = m.NextMatch())
                {
                    datas.Add(m.Groups[1].Value);
                }

                ChapterFetcher s = new ChapterFetcher(this, datas, "/scrambled/", ".jpg");
                _pageLink = s.FetchAll();
            }
            else
            {
                // In the other layout the page is narrowed to a different section, and group 1 of
                // each match is used directly as a page link.
                document = TextExtractor.ExtractBetween(document, StringResolver.GetString(-128647451), StringResolver.GetString(-128647482));
                Regex r = new Regex(StringResolver.GetString(-128647475), RegexOptions.IgnoreCase);
                for (Match m = r.Match(document); m.Success; m = m.NextMatch())
                {
                    _pageLink.Add(m.Groups[1].Value);
                }
            }
            return _pageLink;
        }
        catch
        {
            // Any exception, including one from ChapterFetcher, returns null rather than a partial
            // list.
            return null;
        }
    }
}
