using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class GalleryScraper2 : SiteScraper3
{
    public GalleryScraper2()
    {
        // we set the downloader title
        SiteName = StringResolver.GetString(-128680082);

        // we set the domain
        ReferrerUrl = StringResolver.GetString(-128659338);

        // we set the base url
        BaseUrl = StringResolver.GetString(-128659355);

        // we set the state of the variables
        SaveCookies = false;
    }

    /// <summary>
    /// Download and search the list of manga.
    /// </summary>
    /// <returns>List of manga.</returns>
    public override List<Chapter> GetItems()
    {
        // we download the content of the list
        string mangalist = HttpFetcher.DownloadPage(StringResolver.GetString(-128659392) , null, SiteSettings.Proxy, false, SaveCookies);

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

            // we search each manga
            // regex
            string rtt = StringResolver.GetString(-128659286);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(mangalist); ma.Success; ma = ma.NextMatch())
            {
                // we add the values to our list
                Chapter lm = new Chapter();

                // we set the current chapter
                lm.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128659220) + ma.Groups[1].Value.Trim()));
                lm.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value).Trim());

                // we add it the chapter list
                ldc.Add(lm);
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
            serie.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659254), StringResolver.GetString(-128685595)))).Trim());

            // we extract the author
            serie.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659140), StringResolver.GetString(-128685595)))).Trim());

            // we extract the artist
            serie.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659177), StringResolver.GetString(-128685595)))).Trim());

            // we extract the summary
            serie.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659186), StringResolver.GetString(-128685595))))).Trim());

            // we extract the status
            serie.Status(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659097), StringResolver.GetString(-128685595)))).Trim());
            if (serie.Status().ToLower().Contains(StringResolver.GetString(-128659108)) == true)
            {
                serie.Status(StringResolver.GetString(-128687156));
            }
            else
            {
                serie.Status(StringResolver.GetString(-128687042));
            }

            // we extract the cover
            serie.CoverUrl(TextExtractor.ExtractBetween(tocdl, StringResolver.GetString(-128659122), StringResolver.GetString(-128686981)).Trim());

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

    public override List<LinkItem> NormalizeUrl(string content)
    {
        try
        {
            // we set a collection of chapters
            List<LinkItem> ldc = new List<LinkItem>();

            // we search each chapter
            // regex
            string rtt = StringResolver.GetString(-128659034);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
            {
                // we add the values to our list
                LinkItem lm = new LinkItem();

                // we set the current chapter
                lm.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128659220) + ma.Groups[1].Value));
                lm.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value.Trim()));

                // we add it the chapter list
                ldc.Add(lm);
            }

            // some manga have many sub division chapters ( afterstory .. ), this is a bit time consuming but it make sure we don't skip a sub chapters
            // we test it
            if (ldc.Count > 0)
            {
                content = HttpFetcher.DownloadPage(ldc[0].Url() , null, SiteSettings.Proxy, false, SaveCookies);
                if (content.Contains(StringResolver.GetString(-128658987)) == false)
                {
                    ldc.RemoveAt(0);
                }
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
            // we test it
            if (ch == string.Empty || !ch.Contains(StringResolver.GetString(-128658987)))
            {
                return null;
            }

            // we create a list for the url of the pictures
            List<string> pp = new List<string>();

            // we only shrink the list in order to get something easier to analyse
            ch = TextExtractor.ExtractBetween(ch, StringResolver.GetString(-128658987), StringResolver.GetString(-128686677));

            // regex
            string rtt = StringResolver.GetString(-128697951);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(ch); ma.Success; ma = ma.NextMatch())
            {
                pp.Add(ma.Groups[1].Value);
            }

            // tmp
            List<string> tmpe = new List<string>();
            for (int i = 0; i < pp.Count; i++)
            {
                tmpe.Add(StringResolver.GetString(-128659220) + pp[i]);
            }

            // we set a special function to analyse all images at the same time, rather than one by one
            ChapterFetcher fetcher = new ChapterFetcher(this, tmpe, StringResolver.GetString(-128658894), StringResolver.GetString(-128658902));
            return fetcher.FetchAll();
        }
        catch
        {
            return null;
        }
    }
}
