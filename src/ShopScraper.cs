using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class ShopScraper : SiteScraper3
{
    public ShopScraper()
    {
        // we set the downloader title
        SiteName = StringResolver.GetString(-128695520);

        // we set the domain
        ReferrerUrl = StringResolver.GetString(-128658818);

        // we set the value of the variables
        SaveCookies = true;

    }

    /// <summary>
    /// Download and search the list of manga.
    /// </summary>
    /// <returns>List of manga.</returns>
    public override List<Chapter> GetItems()
    {
        // we download the content of the list
        string mangalist = HttpFetcher.DownloadPage(StringResolver.GetString(-128658836), null, SiteSettings.Proxy, false, SaveCookies);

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

            // we only shrink the list in order to get something easier to analyse
            mangalist = TextExtractor.ExtractBetween(mangalist, StringResolver.GetString(-128658866), StringResolver.GetString(-128686677));

            // regex
            string rtt = StringResolver.GetString(-128686693);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(mangalist); ma.Success; ma = ma.NextMatch())
            {
                // we add the values to our list
                Chapter lm = new Chapter();

                // we set the current series
                lm.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128658836) + ma.Groups[1].Value.Trim() + StringResolver.GetString(-128688033)));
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
            ermes = string.Format(StringResolver.GetString(-128687567), serie.Title(), SiteName);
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
            // we set the synopsis
            serie.CoverUrl(Constants.DefaultCoverUrl);

            // we extract the chapters list for the selected manga
            serie.Chapters(ParseLinksWithPrefix(tocdl, serie.Url()));
            serie.ChapterCount(serie.Chapters().Count.ToString());
        }
        catch
        {
            // we warn the user
            ermes = string.Format(StringResolver.GetString(-128687005), serie.Title(), SiteName);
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
        return new List<LinkItem>();
    }

    public List<LinkItem> ParseLinksWithPrefix(string content, string prefix)
    {
        try
        {
            // we extract the chapter list
            content = TextExtractor.ExtractBetween(content, StringResolver.GetString(-128686635), StringResolver.GetString(-128686677));

            // we set a collection of chapters
            List<LinkItem> ldc = new List<LinkItem>();

            // regex
            string rtt = StringResolver.GetString(-128686538);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(content); ma.Success; ma = ma.NextMatch())
            {
                // we add the values to our list
                LinkItem lm = new LinkItem();

                // we set the current chapter
                lm.Url(HttpUtility.HtmlDecode(prefix + ma.Groups[1].Value.Trim() + StringResolver.GetString(-128688033)));
                lm.Title(HttpUtility.HtmlDecode(ma.Groups[2].Value).Trim());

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
            if (ch == string.Empty || !ch.Contains(StringResolver.GetString(-128686481)))
            {
                return null;
            }

            // we keep a backup
            string chb = ch;

            // we create a list for the url of the pictures
            List<string> pp = new List<string>();

            // we only shrink the list in order to get something easier to analyse
            ch = TextExtractor.ExtractBetween(ch, StringResolver.GetString(-128686481), StringResolver.GetString(-128686677));

            // regex
            string rtt = StringResolver.GetString(-128686523);

            // we search each chapter
            Regex re = new Regex(rtt, RegexOptions.IgnoreCase);
            for (Match ma = re.Match(ch); ma.Success; ma = ma.NextMatch())
            {
                pp.Add(ma.Groups[1].Value);
            }

            // we complete the list
            List<string> full = new List<string>();
            for (int i = 0; i < pp.Count; i++)
            {
                full.Add(chapter.Url() + pp[i] + StringResolver.GetString(-128688033));
            }

            // we change the way we analyse the images depending if we are reading this chapter in single page or in one large page
            ChapterFetcher fetcher = null;
            if (chb.Contains(StringResolver.GetString(-128686475)))
            {
                fetcher = new ChapterFetcher(this, full, StringResolver.GetString(-128686475), StringResolver.GetString(-128686464));
            }
            else // first view : single page
            {
                fetcher = new ChapterFetcher(this, full, StringResolver.GetString(-128658787), StringResolver.GetString(-128647475));
            }

            // we set a special function to analyse all images at the same time, rather than one by one
            List<string> imageUrls = fetcher.FetchAll();

            // last step for large view we need to correct the link
            if (chb.Contains(StringResolver.GetString(-128686475)))
            {
                for (int i = 0, j = imageUrls.Count; i < j; i++)
                {
                    imageUrls[i] = StringResolver.GetString(-128658836) + imageUrls[i];
                }
            }

            return imageUrls;
        }
        catch
        {
            return null;
        }
    }
}
