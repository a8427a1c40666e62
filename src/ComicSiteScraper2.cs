/*
 * Scrapes a second comic site with the same overall shape as the first scraper. GetItems reads an
 * index page into titles, FillDetails loads one title page and fills metadata and chapters, and
 * GetDownloadLinks turns a chapter page into image URLs through a ChapterFetcher. Unlike the first
 * scraper, it keeps cookies and sets FollowRedirects. It completes list, chapter and page links
 * with the same resolved base the constructor stores in BaseUrl, and it returns chapters reversed.
 * Genres come from a separate GetGenres that swallows its own failures.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

#region Classes

public sealed class ComicSiteScraper2 : SiteScraper3
{
    public ComicSiteScraper2()
    {
        SiteName = StringResolver.GetString(-128684793);
        ReferrerUrl = StringResolver.GetString(-128684683);
        BaseUrl = StringResolver.GetString(-128684689);
        // SaveCookies is passed to every DownloadPage call in this class; FollowRedirects is set
        // here but never read in this class.
        SaveCookies = true;
        FollowRedirects = true;
    }

    public override List<Chapter> GetItems()
    {
        //Get manga list
        String stPage = HttpFetcher.DownloadPage(StringResolver.GetString(-128684724), null, SiteSettings.Proxy, false, SaveCookies);
        // The empty-download message is a single resolved string and does not include SiteName.
        if (stPage == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128684642));
            return null;
        }

        //Parse page
        try
        {
            var mangaList = new List<Chapter>();
            stPage = TextExtractor.ExtractBetween(stPage, StringResolver.GetString(-128684568), StringResolver.GetString(-128684601));
            String stPattern = StringResolver.GetString(-128684483); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPage); match.Success; match = match.NextMatch())
            {
                var manga = new Chapter();
                // Group 1 is trimmed and joined to the base but, unlike chapter URLs in
                // NormalizeUrl, not HTML-decoded, so entities in the link stay as written.
                manga.Url(StringResolver.GetString(-128684689) + match.Groups[1].Value.Trim());
                manga.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                mangaList.Add(manga);
            }
            return mangaList;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128684431));
            return null;
        }
    }

    /// <summary>
    /// Same early-exit contract as the first scraper: null on a download or parse failure, and the
    /// same object with an empty title when Constants.Setting26 appears.
    /// </summary>
    public override Chapter FillDetails(Chapter manga, bool showErrors)
    {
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
        try
        {
            // GetGenres returns an empty string instead of throwing, so a page without genre
            // matches still fills the remaining fields.
            manga.Genres(GetGenres(stMangaPage));
            manga.Author(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(stMangaPage, StringResolver.GetString(-128684471))).Trim());
            // There is no separate artist lookup; the author value is copied.
            manga.Artist(manga.Author());
            manga.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(stMangaPage, StringResolver.GetString(-128687275), StringResolver.GetString(-128687462))))).Trim());
            manga.Status(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(stMangaPage, StringResolver.GetString(-128684300))).Trim());
            // The cover URL is kept as matched and trimmed, with no base prefix and no decoding.
            manga.CoverUrl(TextExtractor.MatchFirstGroup(stMangaPage, StringResolver.GetString(-128684253)).Trim());
            manga.Chapters(NormalizeUrl(stMangaPage));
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
    /// Concatenates group 1 of every match, each followed by a separator, then drops the last two
    /// characters. With matches A and B the text is A, separator, B, separator before the cut. With
    /// no match the Substring length is -2, which throws, and the catch returns an empty string.
    /// </summary>
    public override String GetGenres(String stPageContent)
    {
        try
        {
            String stTags = String.Empty;
            String stPattern = StringResolver.GetString(-128684168); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPageContent); match.Success; match = match.NextMatch())
            {
                // match.Groups[1] converts to its captured text when concatenated.
                stTags = stTags + match.Groups[1] + StringResolver.GetString(-128685562);
            }
            return HttpUtility.HtmlDecode(stTags.Substring(0, stTags.Length - 2)).Trim();
        }
        catch
        {
            return String.Empty;
        }
    }

    /// <summary>
    /// Narrows to one block, reads three groups per match and reverses the list, so the last link
    /// in the block comes first; any exception yields null.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(String stPageContent)
    {
        try
        {
            stPageContent = TextExtractor.ExtractBetween(stPageContent, StringResolver.GetString(-128684212), StringResolver.GetString(-128686936));
            var chapterList = new List<LinkItem>();
            String stPattern = StringResolver.GetString(-128684119); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPageContent); match.Success; match = match.NextMatch())
            {
                var chapter = new LinkItem();
                chapter.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128684689) + match.Groups[1].Value.Trim()));
                // Groups 2 and 3 are trimmed separately and joined with nothing between them; for
                // example, "Ch 5 " and " Title" give "Ch 5Title".
                chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim() + match.Groups[3].Value.Trim()));
                chapterList.Add(chapter);
            }
            chapterList.Reverse();
            return chapterList;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns null when the chapter page is empty, lacks the block marker, or anything throws;
    /// otherwise returns the result of FetchAll unaltered.
    /// </summary>
    public override List<String> GetDownloadLinks(LinkItem chapter)
    {
        try
        {
            String stPageContent = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, false, SaveCookies);
            if (stPageContent == String.Empty || !stPageContent.Contains(StringResolver.GetString(-128684070)))
            {
                return null;
            }

            var imageServerList = new List<String>();
            stPageContent = TextExtractor.ExtractBetween(stPageContent, StringResolver.GetString(-128684070), StringResolver.GetString(-128686677));
            // Group 1 of each match is a relative path, completed with the base in the loop below.
            String stPattern = StringResolver.GetString(-128686523); Regex regex = new Regex(stPattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(stPageContent); match.Success; match = match.NextMatch())
            {
                imageServerList.Add(match.Groups[1].Value);
            }

            var imageServerList2 = new List<String>();
            for (int i = 0; i < imageServerList.Count; i++)
            {
                imageServerList2.Add(StringResolver.GetString(-128684689) + imageServerList[i]);
            }

            // Two resolved strings for this site go to the fetcher, and unlike in the first
            // scraper its results are not prefixed afterwards.
            var fetcher = new ChapterFetcher(this , imageServerList2, StringResolver.GetString(-128683978), StringResolver.GetString(-128683999));
            return fetcher.FetchAll();
        }
        catch
        {
            return null;
        }
    }
}

#endregion
