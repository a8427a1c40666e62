/*
 * Scrapes one comic site by downloading its pages through HttpFetcher and pulling links and text
 * out with TextExtractor helpers and regular expressions, with every marker and pattern taken from
 * StringResolver ids. GetItems builds the title list from one index page. FillDetails fetches a
 * title page and checks for a marker: with it, it fills only the chapter list through
 * ParseLocalLinks; without it, it fills metadata plus chapters through NormalizeUrl.
 * GetDownloadLinks turns one chapter page into page URLs, hands them to a ChapterFetcher and
 * prefixes each result. Most failures come back as null, and only GetItems and FillDetails show or
 * log a message.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

#region Classes

public sealed class AltComicSiteScraper : SiteScraper3
{
    public AltComicSiteScraper()
    {
        SiteName = StringResolver.GetString(-128684020);
        ReferrerUrl = StringResolver.GetString(-128683933);
        // Cookies are not kept: this flag is passed as the last argument of every DownloadPage
        // call in the class.
        SaveCookies = false;
    }

    /// <summary>
    /// Returns null after showing a message when the download is empty or parsing throws; otherwise
    /// returns a list, which is empty when neither pattern matches.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        //Get manga list
        String stPage = HttpFetcher.DownloadPage(StringResolver.GetString(-128683942), null, SiteSettings.Proxy, false, SaveCookies);
        // An empty string is the only download-failure signal tested; the message wraps SiteName
        // between two resolved fragments.
        if (stPage == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        //Parse page
        try
        {
            // Parsing is confined to the text between two markers, so links outside that block are
            // never listed.
            stPage = TextExtractor.ExtractBetween(stPage, StringResolver.GetString(-128683865), StringResolver.GetString(-128683899));
            var mangaList = new List<Chapter>();
            // Both patterns must capture the relative URL in group 1 and the title in group 2,
            // because the loops read those two groups by number.
            String stPattern = StringResolver.GetString(-128683788); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPage); match.Success; match = match.NextMatch())
            {
                var manga = new Chapter();
                // The matched path is trimmed and joined to a fixed prefix, then the whole URL is
                // HTML-decoded, so an entity such as &amp; in the link becomes a plain character.
                manga.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128683743) + match.Groups[1].Value.Trim()));
                manga.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                mangaList.Add(manga);
            }
            // A second pattern runs over the same narrowed text and appends to the same list, so
            // first-pattern entries always come before second-pattern ones, and a link matching
            // both appears twice.
            stPattern = StringResolver.GetString(-128683769); regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPage); match.Success; match = match.NextMatch())
            {
                var manga = new Chapter();
                manga.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128683743) + match.Groups[1].Value.Trim()));
                manga.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                mangaList.Add(manga);
            }
            return mangaList;
        }
        catch
        {
            // Any exception during extraction or regex work lands here, and callers get null
            // rather than a partial list.
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    /// <summary>
    /// Returns null when the page cannot be downloaded or parsing throws. Returns the same Chapter
    /// with an empty title when the page holds Constants.Setting26, so callers must check both the
    /// reference and the title. showErrors chooses between a visible message and a log entry.
    /// </summary>
    public override Chapter FillDetails(Chapter manga, bool showErrors)
    {
        //Get HTML code
        String stMangaPage = HttpFetcher.DownloadPage(manga.Url(), null, SiteSettings.Proxy, true, SaveCookies);
        String stMsg = String.Empty;
        if (stMangaPage == String.Empty)
        {
            stMsg = String.Format(StringResolver.GetString(-128687567), manga.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(stMsg);
            }
            else
            {
                ErrorLog.ShowMessage(stMsg);
            }
            return null;
        }
        // This check runs before any parsing, and clearing the title is the only change made to
        // the object on this path.
        if (stMangaPage.Contains(Constants.Setting26))
        {
            stMsg = String.Format(StringResolver.GetString(-128687608), manga.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(stMsg);
            }
            else
            {
                ErrorLog.ShowMessage(stMsg);
            }
            manga.Title(String.Empty);
            return manga;
        }

        //Parse HTML code
        try
        {
            // The marker selects the page layout: with it, only the chapter list is rebuilt, and
            // Genres, Author and the other fields keep whatever values the object already had.
            if (stMangaPage.Contains(StringResolver.GetString(-128686635)))
            {
                manga.Chapters(ParseLocalLinks(stMangaPage));
            }
            else
            {
                // Each metadata field is cut from its own start marker up to one shared end
                // marker, then stripped of tags, decoded and trimmed; for genres, one resolved
                // string is then replaced by a separator.
                manga.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(stMangaPage, StringResolver.GetString(-128683682), StringResolver.GetString(-128683700)))).Trim().Replace(StringResolver.GetString(-128683592), StringResolver.GetString(-128685562)));
                manga.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(stMangaPage, StringResolver.GetString(-128683616), StringResolver.GetString(-128683700)))).Trim());
                manga.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(stMangaPage, StringResolver.GetString(-128683626), StringResolver.GetString(-128683700)))).Trim());
                // Summary text also goes through NormalizeSeparators before its tags are removed.
                manga.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(stMangaPage, StringResolver.GetString(-128683643), StringResolver.GetString(-128683700))))).Trim());
                // Status is always blanked for this layout.
                manga.Status(String.Empty);
                // The cover path gets the same prefix as the links but, unlike them, is not
                // HTML-decoded.
                manga.CoverUrl(StringResolver.GetString(-128683743) + TextExtractor.ExtractBetween(stMangaPage, StringResolver.GetString(-128683522), StringResolver.GetString(-128686981)));
                manga.Chapters(NormalizeUrl(stMangaPage));
            }
            // The count is taken after either branch, so both layouts store ChapterCount as a
            // decimal string; for example, 12 links give "12".
            manga.ChapterCount((manga.Chapters()).Count.ToString());
        }
        catch
        {
            stMsg = String.Format(StringResolver.GetString(-128687005), manga.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(stMsg);
            }
            else
            {
                ErrorLog.ShowMessage(stMsg);
            }
            return null;
        }
        return manga;
    }

    /// <summary>
    /// Scans the whole page rather than a narrowed block and keeps links in page order; any
    /// exception yields null instead of a list.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(String stPageContent)
    {
        try
        {
            var chapterList = new List<LinkItem>();
            String stPattern = StringResolver.GetString(-128684483); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPageContent); match.Success; match = match.NextMatch())
            {
                var chapter = new LinkItem();
                chapter.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128683743) + match.Groups[1].Value.Trim()));
                chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
                chapterList.Add(chapter);
            }
            return chapterList;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Builds chapter links for the alternate layout from a manga URL fragment found in the page
    /// plus each captured value. Example: a capture of 7 gives a title of 7 and a URL made of
    /// prefix, fragment, joiner and 7, in that order.
    /// </summary>
    public List<LinkItem> ParseLocalLinks(String stPageContent)
    {
        try
        {
            var chapterList = new List<LinkItem>();
            //Get manga URL
            String stMangaUrl = TextExtractor.ExtractBetween(stPageContent, StringResolver.GetString(-128683584), StringResolver.GetString(-128683487));
            // The block starts at the same marker FillDetails used to choose this layout.
            stPageContent = TextExtractor.ExtractBetween(stPageContent, StringResolver.GetString(-128686635), StringResolver.GetString(-128686677));
            String stPattern = StringResolver.GetString(-128686523); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPageContent); match.Success; match = match.NextMatch())
            {
                var chapter = new LinkItem();
                chapter.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128683479) + stMangaUrl + StringResolver.GetString(-128688033) + match.Groups[1].Value.Trim()));
                // Group 1 serves as both the title and the URL tail; there is no separate title
                // group.
                chapter.Title(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
                chapterList.Add(chapter);
            }
            return chapterList;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Downloads a chapter page and collects page names from one block. Each name is made absolute
    /// by appending it to the chapter URL, and ChapterFetcher resolves the results into image
    /// paths. Returns null when the page is empty, lacks the start marker, or anything throws,
    /// including FetchAll.
    /// </summary>
    public override List<String> GetDownloadLinks(LinkItem chapter)
    {
        try
        {
            String stPageContent = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            // The marker check comes before ExtractBetween, so a page without the block returns
            // null instead of being parsed as unrelated text.
            if (stPageContent == String.Empty || !stPageContent.Contains(StringResolver.GetString(-128686481)))
            {
                return null;
            }

            var imageUrlList = new List<String>();
            stPageContent = TextExtractor.ExtractBetween(stPageContent, StringResolver.GetString(-128686481), StringResolver.GetString(-128686677));
            String stPattern = StringResolver.GetString(-128686523); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPageContent); match.Success; match = match.NextMatch())
            {
                imageUrlList.Add(match.Groups[1].Value);
            }

            var imageServerList = new List<String>();
            for (int i = 0; i < imageUrlList.Count; i++)
            {
                // Each name is joined to the chapter's own URL with a resolved joiner;
                // ParseLocalLinks uses the same joiner between fragment and capture.
                imageServerList.Add(chapter.Url() + StringResolver.GetString(-128688033) + imageUrlList[i]);
            }

            // The fetcher receives this scraper, the list and two resolved strings; apart from the
            // prefix loop below, the result of FetchAll is used as returned.
            var fetcher = new ChapterFetcher(this , imageServerList, StringResolver.GetString(-128686475), StringResolver.GetString(-128683402));
            List<String> imageList = fetcher.FetchAll();
            // Entries are rewritten in place with the same prefix that ParseLocalLinks puts in
            // front of chapter URLs.
            for (int i = 0; i < imageList.Count; i++)
            {
                imageList[i] = StringResolver.GetString(-128683479) + imageList[i];
            }
            return imageList;
        }
        catch
        {
            return null;
        }
    }
}

#endregion
