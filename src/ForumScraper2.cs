using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class ForumScraper2 : SiteScraper3
{
    public ForumScraper2()
    {
        // we set the downloader title
        SiteName = StringResolver.GetString(-128695336);

        // we set the domain
        ReferrerUrl = StringResolver.GetString(-128659815);

        // we set a cookie
        Cookies.Add(new System.Net.Cookie(StringResolver.GetString(-128688029), StringResolver.GetString(-128688041), StringResolver.GetString(-128688033), StringResolver.GetString(-128659815)));

        // we set the state of the variables
        FollowRedirects = true;
        SaveCookies = true;

        // we set the base url
        BaseUrl = StringResolver.GetString(-128659827);
    }

    /// <summary>
    /// Download and search the list of manga.
    /// </summary>
    /// <returns>List of manga.</returns>
    public override List<Chapter> GetItems()
    {
        // we download the content of the list
        string mangalist = HttpFetcher.DownloadPage(StringResolver.GetString(-128659736), Cookies, SiteSettings.Proxy, false, SaveCookies);

        // if there is an issue during the analysis
        if (mangalist == string.Empty)
        {
            // we warn the user
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            // we set a collection of chapters
            List<Chapter> ldc = new List<Chapter>();

            // we search the number of pages and we take the last one
            string ass = TextExtractor.MatchFirstGroup(mangalist, StringResolver.GetString(-128659763));
            int nop = NumberParser.ParseInt(ass, 0); // nombre de page

            // for each manga on the list
            ParseSeries(mangalist, ldc);

            // if there is more than one page
            for (int pos = 2; pos <= nop; pos++)
            {
                // we download the content of the page
                mangalist = HttpFetcher.DownloadPage(StringResolver.GetString(-128659686) + pos.ToString(), Cookies, SiteSettings.Proxy, false, SaveCookies);

                // if the page isn't empty
                if (mangalist != string.Empty)
                {
                    // we search the chapters list for each manga
                    ParseSeries(mangalist, ldc);
                }
            }

            // we send the list
            return ldc;
        }
        catch
        {
            // we warn the user
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
        }

        // if nothing has been retrieved, we return nothing
        return null;
    }

    private void ParseSeries(string content, List<Chapter> ldc)
    {
        // regex
        string rtt = StringResolver.GetString(-128687698);

        // we search each manga
        Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
        for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
        {
            // we add the values to our list
            Chapter lm = new Chapter();

            // we set the current serie
            lm.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128659827) + ma.Groups[1].Value.Trim()));
            lm.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value.Trim()));

            // we add it the chapter list
            ldc.Add(lm);
        }
    }

    /// <summary>
    /// Download and search the list of chapters for a selected manga.
    /// </summary>
    /// <param name="serie">Manga to search.</param>
    /// <param name="showErrors">Whether errors are shown in a message box or only logged.</param>
    /// <returns>List of chapters for the selected manga.</returns>
    public override Chapter FillDetails(Chapter serie, bool showErrors)
    {
        // we download the content of the series link
        string tocdl = HttpFetcher.DownloadPage(serie.Url() + StringResolver.GetString(-128659615), null, SiteSettings.Proxy, true, SaveCookies);

        // we set 
        string ermes = string.Empty;

        // if there is an issue during the analysis
        if (tocdl == string.Empty)
        {
            // we warn the user
            ermes = string.Format(StringResolver.GetString(-128687567) , serie.Title() , SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(ermes);
            }
            else
            {
                ErrorLog.ShowMessage(ermes);
            }

            // then we return nothing
            return null;
        }

        // if there is a premium issue, we show it and we continue
        if (tocdl.Contains(Constants.Setting26) == true)
        {
            // we warn the user
            ermes = string.Format(StringResolver.GetString(-128687608) , serie.Title() , SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(ermes);
            }
            else
            {
                ErrorLog.ShowMessage(ermes);
            }

            // then we update the title
            serie.Title(string.Empty);

            // and we send it
            return serie;
        }

        // if the download is a success
        try
        {
            // we extract the genres
            serie.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659628), StringResolver.GetString(-128687462)))).Trim());

            // we extract the author
            serie.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659531), StringResolver.GetString(-128687462)))).Trim());

            // we copy the author as artist
            serie.Artist(serie.Author());

            // we extract the summary
            serie.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659558), StringResolver.GetString(-128703500))))).Replace(StringResolver.GetString(-128687275), string.Empty).Trim());

            // we extract the status
            serie.Status(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659485), StringResolver.GetString(-128687108)).Trim());

            // we extract the cover
            serie.CoverUrl(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128687063), StringResolver.GetString(-128686981)));

            // we get the subchapters
            serie.Chapters(NormalizeUrl(tocdl));

            // we set the number of chapters
            serie.ChapterCount(serie.Chapters().Count.ToString());
        }
        catch
        {
            // we warn the user
            ermes = string.Format(StringResolver.GetString(-128687005) , serie.Title() , SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(ermes);
            }
            else
            {
                ErrorLog.ShowMessage(ermes);
            }

            // we send nothing
            return null;
        }

        // we send the selected manga
        return serie;
    }

    public override List<LinkItem> NormalizeUrl(string content)
    {
        try
        {
            // we set a collection of chapters
            List<LinkItem> ldc = new List<LinkItem>();

            // we extract the chapter list
            content = TextExtractor.ExtractBetween(content, StringResolver.GetString(-128687026), StringResolver.GetString(-128686936));

            // regex
            string rtt = StringResolver.GetString(-128659507);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
            {
                // we add the values to our list
                LinkItem lm = new LinkItem();

                // we set the current chapter
                lm.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128659827) + ma.Groups[1].Value.Trim()));
                lm.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value.Trim()));

                // we add it the chapter list
                ldc.Add(lm);
            }

            return ldc;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Download and search the images of a selected chapter.
    /// </summary>
    /// <param name="chapter">Chapter to search.</param>
    /// <returns>List of images of a selected chapter.</returns>
    public override List<string> GetDownloadLinks(LinkItem chapter)
    {
        try
        {
            // we download the content of the chapter
            string ch = HttpFetcher.DownloadPage(chapter.Url() , null, SiteSettings.Proxy, false, SaveCookies);

            // if we encounter a issue during the download, or we have just an empty chapter
            if (ch == string.Empty || !ch.Contains(StringResolver.GetString(-128686789)))
            {
                return null;
            }

            // we create a list for the url of the pictures
            List<string> pp = new List<string>();

            // regex
            string rtt = StringResolver.GetString(-128686830);

            // each chapter have more than one page, so we are going to list them all
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(ch); ma.Success; ma = ma.NextMatch())
            {
                pp.Add(ma.Groups[1].Value.Trim());
            }

            return pp;
        }
        catch
        {
            return null;
        }
    }
}
