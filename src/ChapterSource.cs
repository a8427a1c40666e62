/*
 * Scrapes a second reader site for the same flow SiteScraper3 defines: a paged book list, per-book
 * details, one chapter link per book and the image URLs of that chapter's pages. GetItems walks
 * the listing pages and fills a shared list through AddItems. FillDetails reads the book page and
 * builds its only chapter entry with CreateResultItem, because NormalizeUrl returns an empty list
 * here. GetDownloadLinks rewrites the chapter URL into one URL per page and lets ChapterFetcher
 * pull out the image sources, then puts the site root in front of each.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class ChapterSource : SiteScraper3
{
    /// <summary>
    /// Initialising Variables
    /// </summary>
    public ChapterSource()
    {
        // FollowRedirects isn't set here, so whatever the base class holds applies to this site.
        SiteName = "ReadComicOnline";
        ReferrerUrl = "http://readcomiconline.li/";
        SaveCookies = true;
    }

    /// <summary>
    /// Parsing All Books on Website
    /// </summary>
    /// <returns></returns>
    public override List<Chapter> GetItems()
    {
        // The listing requests send the base class's Cookies, unlike the detail and page requests
        // further down, which pass null.
        string strHtmlCode = HttpFetcher.DownloadPage("http://readcomiconline.li/ComicList", Cookies, SiteSettings.Proxy, false, SaveCookies);

        if (strHtmlCode == string.Empty)
        {
            ErrorLog.ShowMessage("Failed to download data from " + SiteName + " website !");
            return null;
        }

        try
        {
            List<Chapter> lstAllBooks = new List<Chapter>();

            //Find number of pages
            string strNumber = TextExtractor.ExtractBetween(strHtmlCode, @"<li class=""next"">", @"""");

            // If the count parses as 0 or 1, only the books from the first listing page are
            // returned.
            int nbrOfPages = NumberParser.ParseInt(strNumber, 0);

            //Add Books of first page
            AddItems(strHtmlCode, lstAllBooks);

            //Parssing other pages
            for (int i = 2; i <= nbrOfPages; i++)
            {
                // The page number fills both query parameters. Pages that come back empty are
                // skipped and the loop carries on.
                strHtmlCode = HttpFetcher.DownloadPage(string.Format(@"http://readcomiconline.li/ComicList?page={0}&order={1}", i, i), Cookies, SiteSettings.Proxy, false, SaveCookies);

                if (strHtmlCode != string.Empty)
                {
                    AddItems(strHtmlCode, lstAllBooks);
                }
            }
            return lstAllBooks;
        }
        catch
        {
            // An exception anywhere in the loop drops the partial list and returns null.
            ErrorLog.ShowMessage("Failed to get list of books from " + SiteName + " website !");
            return null;
        }
    }

    /// <summary>
    /// Adding books and their links to list
    /// </summary>
    /// <param name="strHtmlCode"></param>
    /// <param name="lstBooks"></param>
    private void AddItems(string strHtmlCode, List<Chapter> lstBooks)
    {
        // Only table-cell links whose href starts with /Comic/ and which have a title attribute
        // count as books; group 2 is the link text up to the next '<'.
        string strPattern = @"<td>[\s]*<a[\s]*href=""(/Comic/[^""]+?)""[\s]*title=""[^""]+?""[\s]*>([^<]+?)</a>[\s]*</td>";

        Regex rg = new Regex(strPattern, RegexOptions.IgnoreCase);

        for (Match obj = rg.Match(strHtmlCode); obj.Success; obj = obj.NextMatch())
        {
            Chapter csBook = new Chapter();
            // The captured path is relative, so the site root is put in front of it before HTML
            // decoding.
            csBook.Url(HttpUtility.HtmlDecode("http://readcomiconline.li" + obj.Groups[1].Value.Trim()));
            csBook.Title(HttpUtility.HtmlDecode(obj.Groups[2].Value.Trim()));

            lstBooks.Add(csBook);
        }
    }

    /// <summary>
    /// Parsing Book's Information
    /// </summary>
    /// <param name="bkObj"></param>
    /// <returns></returns>
    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        // As in the other site class, showErrors picks ShowMessage over LogError for each failure
        // message.
        string strHtmlCode = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, SaveCookies);
        string strOutput = string.Empty;
        if (strHtmlCode == string.Empty)
        {
            strOutput = string.Format("Failed to download html code for {0} on {1} !", chapter.Title(), SiteName);

            if (!showErrors)
                ErrorLog.LogError(strOutput);
            else
                ErrorLog.ShowMessage(strOutput);

            return null;
        }

        // A geo-blocked page returns the chapter with its title cleared rather than null, so
        // callers can tell it apart from a failed download.
        if (strHtmlCode.Contains(Constants.Setting26))
        {
            strOutput = string.Format("{0} in {1} is geo-blocked !", chapter.Title(), SiteName);

            if (!showErrors)
                ErrorLog.LogError(strOutput);
            else
                ErrorLog.ShowMessage(strOutput);

            chapter.Title(string.Empty);
            // Returns before any detail field is filled.
            return chapter;
        }

        try
        {
            //Image
            chapter.Genres(string.Empty);

            //Name
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(strHtmlCode, @"<title>", @" Comic - Read Comic"))).Trim());

            //Name (Rename)
            chapter.Artist(chapter.Author());

            //Author
            chapter.Summary(string.Empty);

            //Status
            chapter.Status(string.Empty);

            //URL
            chapter.CoverUrl("http://readcomiconline.li" + TextExtractor.ExtractBetween(strHtmlCode, @"</span>[\s]*</li>[\s]*<li>[\s]*<a href=""", @""""));

            //Chapter List
            chapter.Chapters(CreateResultItem(strHtmlCode, chapter));
            // When CreateResultItem succeeds it always returns one entry, so the count stored here
            // is "1".
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            strOutput = string.Format("Failed to load information for {0} on {1} !", chapter.Title(), SiteName);

            if (!showErrors)
                ErrorLog.LogError(strOutput);
            else
                ErrorLog.ShowMessage(strOutput);

            return null;
        }
        return chapter;
    }

    /// <summary>
    /// Chapters are not listed separately on this website
    /// </summary>
    /// <param name="strHtmlCode"></param>
    /// <returns></returns>
    public override List<LinkItem> NormalizeUrl(string strHtmlCode)
    {
        // The base contract needs this override, but chapters for this site come from
        // CreateResultItem instead.
        return new List<LinkItem>();
    }

    /// <summary>
    /// Extracting Chapters of a book
    /// </summary>
    /// <param name="strHtmlCode"></param>
    /// <param name="bkObj"></param>
    /// <returns></returns>
    public List<LinkItem> CreateResultItem(string strHtmlCode, Chapter bkObj)
    {
        try
        {
            List<LinkItem> lstChapters = new List<LinkItem>();

            LinkItem csChapter = new LinkItem();
            // Takes the first href that follows the closing span and list item; the site root is
            // put in front of it.
            csChapter.Url("http://readcomiconline.li" + TextExtractor.MatchFirstGroup(strHtmlCode, @"</span>[\s]*</li>[\s]*<li>[\s]*<a href=""([^""]+)""").Trim());
            // The single chapter reuses the book's title, because the page provides no separate
            // chapter name.
            csChapter.Title(bkObj.Title());

            lstChapters.Add(csChapter);

            return lstChapters;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Extracting Pages of a chapter
    /// </summary>
    /// <param name="chObj"></param>
    /// <returns></returns>
    public override List<string> GetDownloadLinks(LinkItem chObj)
    {
        try
        {
            string strHtmlCode = HttpFetcher.DownloadPage(chObj.Url(), null, SiteSettings.Proxy, false, SaveCookies);

            // A failed download or a page without the page selector gives null.
            if (strHtmlCode == string.Empty || !strHtmlCode.Contains(@"<select id=""selectPage"">"))
                return null;

            string strNumber = TextExtractor.ExtractBetween(strHtmlCode, @"<select id=""selectPage"">", @"</select>");
            // The page count is parsed from the text inside the selector; 0 leaves the URL list
            // empty.
            int nbrOfPages = NumberParser.ParseInt(strNumber, 0);

            List<string> l1 = new List<string>();
            for (int i = 1; i <= nbrOfPages; i++)
            {
                // Each rewrite changes the URL only if its substring is present. For page i = 3,
                // "#1" becomes "#3&quality=hq" and "/Page-0" becomes "/Page-2.html", because the
                // path numbers pages from zero.
                string strLink = chObj.Url().Replace(@"#1", @"#" + i + @"&quality=hq");
                strLink = strLink.Replace(@"/Page-0", @"/Page-" + (i - 1).ToString() + @".html");
                l1.Add(strLink);
            }

            //Download images urls
            ChapterFetcher downloader = new ChapterFetcher(this, l1, @"<img id=""img"" src=""", @"""");
            List<string> lstRes = downloader.FetchAll();

            for (int i = 0; i < lstRes.Count; i++)
            {
                // Every result gets the site root, whether or not it starts with "/".
                lstRes[i] = @"http://readcomiconline.li" + lstRes[i];
            }

            return lstRes;
        }
        catch
        {
            return null;
        }
    }
}
