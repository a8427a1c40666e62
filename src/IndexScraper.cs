using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class IndexScraper : SiteScraper3
{
    public IndexScraper()
    {
        // we set the downloader title
        SiteName = StringResolver.GetString(-128694197);

        // we set the domain
        ReferrerUrl = StringResolver.GetString(-128658478);

        // we set the base url
        BaseUrl = StringResolver.GetString(-128658495);

        // we set the state of the variables
        SaveCookies = true;

    }

    /// <summary>
    /// Download and search the list of manga.
    /// </summary>
    /// <returns>List of manga.</returns>
    public override List<Chapter> GetItems()
    {
        // we download the content of the list
        string mangalist = HttpFetcher.DownloadPage(StringResolver.GetString(-128658369), Cookies, SiteSettings.Proxy, false, SaveCookies);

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
            string ass = TextExtractor.MatchFirstGroup(mangalist, StringResolver.GetString(-128658402));
            int nop = NumberParser.ParseInt(ass, 0); // nombre de page

            // for each manga on the list
            ParseSeries(mangalist, ldc);

            // if there is more than one page
            for (int pos = 2; pos <= nop; pos++)
            {
                // we download the content of the page
                mangalist = HttpFetcher.DownloadPage(string.Format(StringResolver.GetString(-128658368) , ((pos - 1) * 60)), Cookies, SiteSettings.Proxy, false, SaveCookies);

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
        string rtt = StringResolver.GetString(-128658299);

        // we search each manga
        Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
        for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
        {
            // we add the values to our list
            Chapter lm = new Chapter();

            // we set the current serie
            lm.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128658495) + ma.Groups[1].Value.Trim()));
            lm.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value).Trim());

            if (lm.Url() != string.Empty)
            {
                // we add it the chapter list
                ldc.Add(lm);
            }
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
        string tocdl = HttpFetcher.DownloadPage(serie.Url(), null, SiteSettings.Proxy, true, SaveCookies);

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
            serie.Genres(GetGenres(tocdl));

            // we extract the author
            serie.Author(BuildSearchUrl(tocdl));

            // we copy the author as artist
            serie.Artist(serie.Author());

            // we extract the summary
            serie.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128658232), StringResolver.GetString(-128686981))))).Trim());

            // we extract the status
            serie.Status(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128658129), StringResolver.GetString(-128687462))).Trim());
            if (serie.Status() == StringResolver.GetString(-128658064))
            {
                serie.Status(StringResolver.GetString(-128687156));
            }
            else
            {
                serie.Status(StringResolver.GetString(-128701344));
            }

            // we extract the cover
            serie.CoverUrl(TextExtractor.MatchFirstGroup(tocdl, StringResolver.GetString(-128658093)));

            // we extract the chapters list for the selected manga
            serie.Chapters(NormalizeUrl(tocdl));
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

    /// <summary>
    /// Extract the genres from the Tocdownload
    /// </summary>
    /// <param name="content">Content of the series page.</param>
    /// <returns>The genres, or an empty string.</returns>
    public override string GetGenres(string content)
    {
        try
        {
            // we extract the genres
            content = TextExtractor.ExtractBetween(content, StringResolver.GetString(-128658034), StringResolver.GetString(-128687462));
            string zzerzer = string.Empty;

            // regex
            string rtt = StringResolver.GetString(-128657937);

            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
            {
                zzerzer = zzerzer + ma.Groups[1] + StringResolver.GetString(-128685562);
            }

            return HttpUtility.HtmlDecode(zzerzer.Substring(0, zzerzer.Length - 2)).Trim();
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Extract the author from the Tocdownload
    /// </summary>
    /// <param name="content">Content of the series page.</param>
    /// <returns>The authors, or an empty string.</returns>
    public override string BuildSearchUrl(string content)
    {
        try
        {
            // we extract the author
            content = TextExtractor.ExtractBetween(content, StringResolver.GetString(-128657867), StringResolver.GetString(-128687462));
            string zzerzer = string.Empty;

            // regex
            string rtt = StringResolver.GetString(-128657937);

            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
            {
                zzerzer = zzerzer + ma.Groups[1] + StringResolver.GetString(-128685562);
            }

            return HttpUtility.HtmlDecode(zzerzer.Substring(0, zzerzer.Length - 2)).Trim();
        }
        catch
        {
            return string.Empty;
        }
    }

    public override List<LinkItem> NormalizeUrl(string content)
    {
        try
        {
            // we set a collection of chapters
            List<LinkItem> ldc = new List<LinkItem>();

            // we extract the chapter list
            content = TextExtractor.ExtractBetween(content, StringResolver.GetString(-128657894), StringResolver.GetString(-128686936));

            // regex
            string rtt = StringResolver.GetString(-128657795);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
            {
                // we add the values to our list
                LinkItem lm = new LinkItem();

                // we set the current chapter
                lm.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128658495) + ma.Groups[1].Value.Trim()));
                lm.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value).Replace(StringResolver.GetString(-128702765), string.Empty).Trim());

                // there is some issue with <em>, cleaning it like elevator work
                while (lm.Title().Contains(StringResolver.GetString(-128702832)))
                {
                    lm.Title(lm.Title().Replace(StringResolver.GetString(-128702832) , StringResolver.GetString(-128683592)).Trim());
                }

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
            string ch = HttpFetcher.DownloadPage(chapter.Url() + StringResolver.GetString(-128657729), null, SiteSettings.Proxy, false, SaveCookies);

            // if we encounter a issue during the download, or we have just an empty chapter
            if (ch == string.Empty || !ch.Contains(StringResolver.GetString(-128657745)))
            {
                return null;
            }

            // we create a list for the url of the pictures
            List<string> pp = new List<string>();

            // regex
            string rtt = StringResolver.GetString(-128657768);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(ch); ma.Success; ma = ma.NextMatch())
            {
                pp.Add(ma.Groups[1].Value);
            }

            return pp;
        }
        catch
        {
            return null;
        }
    }
}
