/*
 * Scrapes a second site in the same SiteScraper3 flow. GetItems walks a list of section names,
 * FillDetails fills an entry's metadata and sub-page list, and GetDownloadLinks returns the image
 * sources of one sub-page. Listing and image pages are read as Shift-JIS, while FillDetails uses
 * the plain fetch. Extra listing pages use a suffix: section "2018" with a page count of 3 also
 * fetches "2018_2" and "2018_3".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class SiteAdapterTwo : SiteScraper3
{
    private Encoding encoding = Encoding.GetEncoding("shift_jis");

    public SiteAdapterTwo()
    {
        this.SiteName = "Satsuki Yoshino";
        this.ReferrerUrl = "http://sayo-yoshino.jp/zatsuki/";
        this.SaveCookies = true;
        // BaseUrl is set to a sentence ending in ReferrerUrl, not to a bare address.
        this.BaseUrl = "Feel free to purchase her art commission at " + this.ReferrerUrl;
    }

    /// <summary>
    /// Each section is fetched from ReferrerUrl plus its name. An empty first page aborts the whole
    /// listing with null, while empty later pages are skipped. The last two section names come from
    /// StringResolver.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        List<Chapter> list = new List<Chapter>();
        string[] array = new string[]
        {
            "2019s", "2019", "2018s", "2018", "2017s", "2017",
            "2016s", "2016", "2015s", "2015", "2014s", "2014",
            "2013s", "2013", "2012s", "2012", "2011s", "2011",
            "2010s", "2010", "2009s", "2009", "2008s", "2008",
            StringResolver.GetString(-128686110), StringResolver.GetString(-128686102)
        };
        try
        {
            for (int j = 0; j < array.Length; j++)
            {
                string text = HttpFetcher.DownloadPageEncoded(string.Format("{0}{1}", this.ReferrerUrl, array[j]), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
                if (text == string.Empty)
                {
                    ErrorLog.ShowMessage("Unable to stream contents of the " + this.SiteName + " directory list.");
                    return null;
                }
                string text2 = TextExtractor.MatchFirstGroup(text, "ct_pg");
                int num = NumberParser.ParseInt(text2, 0);
                this.ParseDirectoryPage(text, list);
                for (int k = 2; k <= num; k++)
                {
                    text = HttpFetcher.DownloadPageEncoded(string.Format("{0}{1}_{2}", this.ReferrerUrl, array[j], k), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
                    if (text != string.Empty)
                    {
                        this.ParseDirectoryPage(text, list);
                    }
                }
            }
            return list;
        }
        catch
        {
            ErrorLog.ShowMessage("Unable to stream contents of the " + this.SiteName + " directory list.");
        }
        return null;
    }

    private void ParseDirectoryPage(string text, List<Chapter> cgDir)
    {
        // The pattern needs exactly one space at the start of the title attribute; that space is
        // not part of the captured title. The href is joined to the site root.
        string pattern = "<a href=\"(.*?)\" title=\" (.*?)\"><img src=";
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
        for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
        {
            Chapter chapter = new Chapter();
            chapter.Url(HttpUtility.HtmlDecode("http://sayo-yoshino.jp" + match.Groups[1].Value).Trim());
            chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
            cgDir.Add(chapter);
        }
    }

    /// <summary>
    /// Returns null, logged or shown depending on showErrors, for an empty page or a parse
    /// exception, and returns the chapter with an emptied title when the Setting26 marker appears.
    /// </summary>
    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        string text = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, true, this.SaveCookies);
        if (text == string.Empty)
        {
            string text2 = string.Format("Sorry {0} not accessible to stream its pages from {1}.", chapter.Title(), this.SiteName);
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
            string text2 = string.Format("Sorry {0} page material removed from {1}.", chapter.Title(), this.SiteName);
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
            // After decoding, any remaining "<h2>" is dropped and each "</h2></h3>" becomes a line
            // break before the final trim.
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, "<div id=\"contents\" class=\"clear contents\">", "<h3 class=\"txt_title"))).Trim().Replace("<h2>", string.Empty).Replace("</h2></h3>", "\n").Trim());
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, "<h2>", "<div id=\"contents\" class=\"clear contents\">"))).Trim());
            chapter.Artist(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, "<div id=\"newslist\">", "<h2>"))).Trim());
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(text, "<div class=\"other_works\">", "<div id=\"pagetop\"><a href=\"#\">")))).Trim());
            // Status is the text of the previous-link region: exactly "<< Artwork" maps to "1",
            // and anything else maps to "2".
            chapter.Status(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, " <a rel=\"prev\" href=\"", "</li><li class=\"menu sayo_cp\">"))).Trim());
            if (chapter.Status() == "<< Artwork")
            {
                chapter.Status("1");
            }
            else
            {
                chapter.Status("2");
            }
            chapter.CoverUrl(TextExtractor.ExtractBetween(text, "<meta property=\"og:image\" content=\"", "\""));
            // A null from NormalizeUrl makes the Count call throw, and the catch turns that into a
            // null result.
            chapter.Chapters(this.NormalizeUrl(text));
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
        }
        catch
        {
            string text2 = string.Format("Unable to stream pages of {0} from {1}.", chapter.Title(), this.SiteName);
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

    /// <summary>
    /// Collects thumbnail links whose title attribute starts with whitespace, then reverses them so
    /// the last link on the page comes first.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string text)
    {
        try
        {
            List<LinkItem> list = new List<LinkItem>();
            string pattern = "<a href=\"(.*?)\" title=\"\\s(.*?)\"><img src=";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                LinkItem item = new LinkItem();
                item.Url("http://sayo-yoshino.jp" + HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                list.Add(item);
            }
            list.Reverse();
            return list;
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Returns the src of every img tag between the main and pagetop markers with spaces removed,
    /// so "a b.jpg" becomes "ab.jpg", and leaves each src otherwise as written. It returns null for
    /// an empty page, a missing main block, or a logged exception.
    /// </summary>
    public override List<string> GetDownloadLinks(LinkItem bnTitleM)
    {
        try
        {
            string text = HttpFetcher.DownloadPageEncoded(bnTitleM.Url(), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
            if (text == string.Empty || !text.Contains("<div id=\"main\">"))
            {
                return null;
            }
            List<string> list = new List<string>();
            text = TextExtractor.ExtractBetween(text, "<div id=\"main\">", "<div id=\"pagetop\">");
            string pattern = "<img src=\"(.*?)\"";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                list.Add(match.Groups[1].Value.Replace(" ", string.Empty));
            }
            return list;
        }
        catch (Exception ex)
        {
            ErrorLog.LogError(string.Format("Unable to stream images of {0} from {1}: {2}", bnTitleM.Url(), this.SiteName, ex.Message));
        }
        return null;
    }
}
