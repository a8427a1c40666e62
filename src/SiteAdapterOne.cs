/*
 * Scrapes one web site for the SiteScraper3 framework. GetItems builds the catalogue from a fixed
 * list of section paths, FillDetails fills one entry's metadata and its list of sub-pages, and
 * GetDownloadLinks turns one sub-page into image link strings. Pages are fetched through
 * HttpFetcher and parsed with regular expressions and TextExtractor.ExtractBetween.
 * GetDownloadLinks keeps one CookieContainer across all of its requests, so cookies set by earlier
 * responses go along with later ones.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class SiteAdapterOne : SiteScraper3
{
    /// <summary>
    /// Used for the listing and detail fetches; GetDownloadLinks uses the fetch without an
    /// encoding.
    /// </summary>
    private Encoding encoding = Encoding.GetEncoding("shift_jis");

    /// <summary>
    /// ReferrerUrl is also the base that GetItems appends section paths to; SaveCookies is passed
    /// to every HttpFetcher call in this class.
    /// </summary>
    public SiteAdapterOne()
    {
        this.SiteName = "Kanmoto";
        this.ReferrerUrl = "https://www.lovelive-anime.jp/comic/";
        this.FollowRedirects = true;
        this.SaveCookies = true;
    }

    /// <summary>
    /// Returns null, after showing a message, when any section's first page comes back empty or
    /// anything throws; an empty later page is skipped without notice. Entries from all sections go
    /// into one list in array order, duplicates included.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        List<Chapter> list = new List<Chapter>();
        string[] array = new string[]
        {
            "talent/akirihanasaki",
            "talent/hanaongawa",
            "talent/aikakosaka",
            "talent/azusaahumi",
            "talent/ayumumaki",
            "talent/yohamamoto",
            "talent/rinnohoshizora",
            "talent/karinasaijyo",
            "talent/shizukuuchiyama",
            "talent/rikosakurauchi",
            "talent/kananatsuki",
            "talent/mariedahirata",
            "talent/rijotakasaki",
            "talent/kotoriminami",
            "talent/yukarikasukawa",
            "talent/rurisakurai",
            "talent/honokaotonashi",
            "talent/yukishioda",
            "talent/mariaosawa",
            "talent/nathsuwaitikuru",
            "talent/mayurisonoda",
            "talent/manatsutokuyama",
            "talent/moemisato",
            "talent/ryokomiyuki",
            "talent/yurikawashima",
            "aquours/kanan",
            "comic/ninjasaver"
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
                if (array[j] == "comic/ninjasaver")
                {
                    Console.Write("aa");
                }
                // The "ct_pg" value is parsed by NumberParser.ParseInt with 0 as its second
                // argument; whenever the result is below 2 the inner loop does not run. With 3,
                // pages 2 and 3 are fetched as path?page=2 and path?page=3.
                string text2 = TextExtractor.MatchFirstGroup(text, "ct_pg");
                int num = NumberParser.ParseInt(text2, 0);
                this.ParseDirectoryPage(text, list);
                for (int k = 2; k <= num; k++)
                {
                    text = HttpFetcher.DownloadPageEncoded(string.Format("{0}{1}?page={2}", this.ReferrerUrl, array[j], k), null, SiteSettings.Proxy, false, this.SaveCookies, this.encoding);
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

    /// <summary>
    /// Adds one Chapter per matched heading link, joining the relative href to the site root and
    /// using the link text as the title, both HTML-decoded. Because . does not match line breaks, a
    /// title that spans lines is not matched.
    /// </summary>
    private void ParseDirectoryPage(string content, List<Chapter> cgDir)
    {
        string pattern = "<h3 class=\"heading heading__size-4 heading__center headingBar\">\\s*<a href=\"(.*?)\">[\\r|\\n]?(.*?)</a>\\s*</h3>";
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
        Match match = regex.Match(content);
        while (match.Success)
        {
            Chapter chapter = new Chapter();
            chapter.Url(HttpUtility.HtmlDecode("https://www.lovelive-anime.jp" + match.Groups[1].Value.Trim()));
            chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
            cgDir.Add(chapter);
            match = match.NextMatch();
        }
    }

    /// <summary>
    /// Returns null, logged or shown depending on showErrors, when the page is empty or parsing
    /// throws. A page containing the Setting26 marker returns the chapter with its title emptied
    /// instead of null.
    /// </summary>
    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        string text = HttpFetcher.DownloadPageEncoded(chapter.Url(), null, SiteSettings.Proxy, true, this.SaveCookies, this.encoding);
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
            // Author and Summary come from regions that both end at the "/header>" marker, with
            // tags stripped and entities decoded; Artist copies Author.
            chapter.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, "<article class=\"", "/header>"))).Trim());
            chapter.Artist(chapter.Author());
            chapter.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(text, "<div class=\"markdownBody markdownBody__size-2\">", "/header>"))).Trim());
            // The page title up to the first " - " becomes Status and is then mapped: exactly "TV"
            // gives "1", and anything else, the empty string included, gives "2".
            chapter.Status(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text, "<title>", " - ")).Trim());
            if (chapter.Status() == "TV")
            {
                chapter.Status("1");
            }
            else
            {
                chapter.Status("2");
            }
            chapter.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(text, "<article class=\"", "section section__margin section__article\">")))).Trim());
            chapter.CoverUrl(TextExtractor.ExtractBetween(text, "<meta property=\"og:image\" content=\"", "\""));
            // If NormalizeUrl returns null, the Count call throws and the catch makes the whole
            // method return null.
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
    /// Parses article-card links from a detail page: each match gives the site root plus the href
    /// as Url and the heading text as Title, in page order. It returns an empty list when nothing
    /// matches and null only when something throws.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string text)
    {
        try
        {
            List<LinkItem> list = new List<LinkItem>();
            string pattern = "<a href=\"(.*?)\">\\s*\\t.*?<div class=\"articleCardList___content\">\\s*<h3 class=\"heading heading__size-4 articleCardList___heading\">(.*?)</h3>";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                LinkItem item = new LinkItem();
                item.Url(HttpUtility.HtmlDecode("https://www.lovelive-anime.jp" + match.Groups[1].Value).Trim());
                item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                list.Add(item);
            }
            return list;
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Returns null when the first page is empty, lacks the pagenavi block, or anything throws.
    /// Otherwise it returns one string for each per-page response that came back non-empty.
    /// </summary>
    public override List<string> GetDownloadLinks(LinkItem bnTitleM)
    {
        try
        {
            CookieContainer cookieContainer = new CookieContainer();
            this.LogHandler("Processing page of webcomic");
            string text = HttpFetcher.DownloadPage(bnTitleM.Url(), cookieContainer, SiteSettings.Proxy, false, this.SaveCookies);
            if (text == string.Empty || !text.Contains("id=\"pagenavi\">"))
            {
                return null;
            }
            // The page's canonical link is kept and passed as argument 0 to the per-page request
            // format.
            string host = TextExtractor.ExtractBetween(text, "<link rel=\"canonical\" href=\"", "\">");
            string text2 = string.Empty;
            // When the form-r18 form is present, its action is sent to the adult_page endpoint,
            // and the option values of the resolved response, joined together, become text2 for
            // the per-page requests. Otherwise text2 stays empty.
            if (text.Contains("<form id=\"form-r18\" action=\""))
            {
                string url = "https://www.lovelive-anime.jp/include/form/adult_page.php?TYPE=ADULT&URL=" + TextExtractor.ExtractBetween(text, "<form id=\"form-r18\" action=\"", "\">");
                text2 = AppHelpers.ResolveText(url);
                text2 = this.ExtractOptionValues(text2);
            }
            List<string> list = new List<string>();
            // Option values between the pagenavi marker and "/select" are site-relative paths,
            // each prefixed with the site root below.
            text = TextExtractor.ExtractBetween(text, "id=\"pagenavi\">", "/select");
            string pattern = "<option value=\"(.*?)\"[\\s|\\t]?.*?>";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                list.Add(match.Groups[1].Value);
            }
            List<string> list2 = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                list2.Add("https://www.lovelive-anime.jp" + list[i]);
            }
            // num starts at 1 and rises only after a non-empty response, so the URL after a failed
            // one reuses the same page number in the log and in the request.
            int num = 1;
            List<string> list3 = new List<string>();
            foreach (string current in list2)
            {
                this.LogHandler(string.Format("Processing page {1} of {0}", bnTitleM.Title(), num));
                // The StringResolver strings supply a fragment removed from each URL, two extra
                // format arguments, and the suffix appended to the entry URL. The format receives
                // host, num, text4, text2 and text3 as arguments 0 to 4.
                string url2 = current.Replace(StringResolver.GetString(-128696844), string.Empty);
                text = HttpFetcher.DownloadPage(url2, cookieContainer, SiteSettings.Proxy, false, this.SaveCookies);
                string text3 = StringResolver.GetString(-128696861);
                string text4 = StringResolver.GetString(-128688041);
                string url3 = string.Format(bnTitleM.Url() + StringResolver.GetString(-128696856), new object[]
                {
                    host,
                    num,
                    text4,
                    text2,
                    text3
                });
                // This request sends url2 as referer and shares the cookie container with the
                // fetch above, whose body is overwritten here without being read.
                text = HttpFetcher.DownloadPageWithReferer(url3, cookieContainer, SiteSettings.Proxy, false, this.SaveCookies, url2);
                if (text != string.Empty)
                {
                    text = AppHelpers.ResolveText(text);
                    // The three extracted fragments are concatenated into a single entry for this
                    // page.
                    string str = TextExtractor.ExtractBetween(text, "url\\\":\\\"", "\"");
                    string str2 = TextExtractor.ExtractBetween(text, "<meta name=\"twitter:image\" content=\"", "\"");
                    string str3 = TextExtractor.ExtractBetween(text, "og:url\\\" content=\\\"", "\\\"");
                    string item = str + str2 + str3;
                    list3.Add(item);
                    num++;
                }
            }
            return list3;
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// First narrows text to what ExtractBetween returns between the first option-value marker and
    /// "&gt;", then concatenates the trimmed values of any option tags that the pattern matches in
    /// that piece.
    /// </summary>
    private string ExtractOptionValues(string text)
    {
        string text2 = string.Empty;
        text = TextExtractor.ExtractBetween(text, "<option value=\"", "\">");
        string pattern = "<option value=\"(.*?)\"[\\s\\S]?.*?>";
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
        for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
        {
            text2 += match.Groups[1].Value.Trim();
        }
        return text2;
    }
}
