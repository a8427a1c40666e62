/*
 * Scrapes one site through HtmlAgilityPack and regular expressions, decoding every downloaded page
 * with one fixed encoding. GetItems walks a paginated catalog and feeds each page to
 * ParseItemsFromPage, which appends into one shared list. FillDetails fills a Chapter's metadata
 * from its detail page, then walks that page's paginated chapter list through ParseLinkItems,
 * reusing one HtmlDocument for every page. GetDownloadLinks turns a chapter page into page URLs
 * and hands them to ChapterFetcher. Most failures end in a null return, and GetItems and
 * FillDetails also report them through ErrorLog.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Web;
using System.Text;

public sealed class HtmlAgilitySite : SiteScraper3
{
    /// <summary>
    /// Used by every download in this class, so listing, detail and chapter pages are all decoded
    /// the same way; it is built once per instance, when the object is constructed.
    /// </summary>
    private Encoding _htmlEncoding = Encoding.GetEncoding(StringResolver.GetString(-128621491));

    /// <summary>
    /// SaveCookies is false and is passed unchanged to every HttpFetcher call in this class.
    /// </summary>
    public HtmlAgilitySite()
    {
        this.SiteName = StringResolver.GetString(-128693878);
        this.ReferrerUrl = StringResolver.GetString(-128621383);
        this.BaseUrl = StringResolver.GetString(-128621421);
        this.SaveCookies = false;
    }

    /// <summary>
    /// Builds the full catalog. The first page gives its own items and the last-page link, whose
    /// href yields the page count; pages 2 to that count are then fetched by appending the number
    /// to the same catalog URL. Example: a last-page href yielding "4" means three more downloads,
    /// for pages 2, 3 and 4, all appended into one list.
    /// </summary>
    public override List<Chapter> GetItems()
    {
        String html = HttpFetcher.DownloadPageEncoded(StringResolver.GetString(-128621428), null, SiteSettings.Proxy, false, this.SaveCookies, this._htmlEncoding);

        // An empty first page stops the whole listing before any parsing: the user is shown a
        // message and null is returned.
        if (html == String.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            List<Chapter> items = new List<Chapter>();

            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);

            HtmlAgilityPack.HtmlNode root = document.DocumentNode;

            HtmlNode lastPageNode = root.SelectSingleNode(StringResolver.GetString(-128621371));
            // Stays 1 when there is no last-page link, so only the first page is parsed; if
            // ParseInt falls back to 0, the loop below does not run either.
            int pageCount = 1;

            if (lastPageNode != null)
            {
                String lastPageHref = lastPageNode.GetAttributeValue(StringResolver.GetString(-128708407), String.Empty).Trim();
                lastPageHref = TextExtractor.MatchFirstGroup(lastPageHref, StringResolver.GetString(-128621265));
                pageCount = NumberParser.ParseInt(lastPageHref, 0);
            }

            this.ParseItemsFromPage(html, items);

            // A later page that downloads as empty is skipped rather than failing the list, so the
            // result can lack that page's items without any message.
            for (int page = 2; page <= pageCount; page++)
            {
                html = HttpFetcher.DownloadPageEncoded(StringResolver.GetString(-128621428) + page.ToString(), null, SiteSettings.Proxy, false, this.SaveCookies, this._htmlEncoding);

                if (html != String.Empty)
                {
                    this.ParseItemsFromPage(html, items);
                }
            }

            return items;
        }
        catch (Exception)
        {

            // Any exception while parsing discards the items gathered so far; the user sees a
            // message and gets null.
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));

            return null;
        }

    }

    /// <summary>
    /// Appends one Chapter per regex match to the caller's list, so GetItems can collect all pages
    /// into one list. Group 1 is taken as the URL and group 2 as the title, both trimmed and
    /// HTML-decoded; a page without matches adds nothing.
    /// </summary>
    private void ParseItemsFromPage(String html, List<Chapter> items)
    {
        String pattern = StringResolver.GetString(-128621228);
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

        for (Match match = regex.Match(html); match.Success; match = match.NextMatch())
        {
            Chapter item = new Chapter();

            item.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
            item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));

            items.Add(item);
        }
    }

    /// <summary>
    /// showMessage picks between showing each error to the user and only logging it. Returns null
    /// when a download or parse fails. When the page contains Constants.Setting26, it returns the
    /// same item with an empty Title, so callers can tell that case from success by the Title.
    /// </summary>
    public override Chapter FillDetails(Chapter item, bool showMessage)
    {

        String html = HttpFetcher.DownloadPageEncoded(item.Url(), null, SiteSettings.Proxy, true, this.SaveCookies, this._htmlEncoding);
        String message = String.Empty;

        if (html == String.Empty)
        {
            message = String.Format(
                StringResolver.GetString(-128687567), item.Title(), this.SiteName);

            if (!showMessage)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }

            return null;
        }

        if (html.Contains(Constants.Setting26))
        {
            message = String.Format(
                StringResolver.GetString(-128687608), item.Title(), this.SiteName);

            if (!showMessage)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }

            item.Title(String.Empty);

            return item;
        }

        try
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();

            document.LoadHtml(html);

            HtmlAgilityPack.HtmlNode root = document.DocumentNode;

            // Summary, status, author and cover are read relative to this node; if it or a child
            // node is missing, the resulting NullReferenceException lands in the catch and the
            // call returns null.
            HtmlAgilityPack.HtmlNode infoNode = root.SelectSingleNode(StringResolver.GetString(-128621067));

            item.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.CollapseWhitespace(infoNode.SelectSingleNode(StringResolver.GetString(-128621097)).InnerText)).Trim()));

            String status = HttpUtility.HtmlDecode(infoNode.SelectSingleNode(StringResolver.GetString(-128621008))
                                    .InnerText);

            // Both sides are upper-cased so the match ignores case. The status is then set to one
            // of two fixed values: the matched word itself, or the other value for anything else.
            if (status.ToUpper().Trim().Contains(StringResolver.GetString(-128701344).ToUpper()))
            {
                item.Status(StringResolver.GetString(-128701344));
            }
            else
            {
                item.Status(StringResolver.GetString(-128687156));
            }

            String author = TextExtractor.NormalizeSeparators(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(infoNode.SelectSingleNode(StringResolver.GetString(-128621030))
                                    .InnerText.Trim())));

            // Keeps only the text starting two characters after the marker, dropping the label
            // before it; the artist is then set to the same text.
            item.Author(author.Substring(author.IndexOf(StringResolver.GetString(-128711751)) + 2));
            item.Artist(item.Author());

            // Genres come from the raw HTML between two markers rather than from the info node.
            item.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128671771), StringResolver.GetString(-128687462)))).Trim());

            item.CoverUrl(
                 HttpUtility.HtmlDecode(infoNode.SelectSingleNode(StringResolver.GetString(-128620937)).GetAttributeValue(StringResolver.GetString(-128620991), String.Empty).Trim())
                 );

            // Same last-page lookup as in GetItems, but with a different regex to pull the number
            // out of the href.
            HtmlNode lastPageNode = root.SelectSingleNode(StringResolver.GetString(-128621371));
            int pageCount = 1;

            if (lastPageNode != null)
            {
                String lastPageHref = lastPageNode.GetAttributeValue(StringResolver.GetString(-128708407), String.Empty).Trim();
                lastPageHref = TextExtractor.MatchFirstGroup(lastPageHref, StringResolver.GetString(-128620977));
                pageCount = NumberParser.ParseInt(lastPageHref, 0);
            }

            // Page 1's chapters come from the document already loaded, so page 1 needs no extra
            // download.
            item.Chapters().AddRange(this.ParseLinkItems(document));

            // Each later page is requested at the item URL plus a suffix and the page number, and
            // the same HtmlDocument is reloaded with it.
            for (int page = 2; page <= pageCount; page++)
            {
                html = HttpFetcher.DownloadPageEncoded(item.Url() + StringResolver.GetString(-128620915) + page.ToString(), null, SiteSettings.Proxy, false, this.SaveCookies, this._htmlEncoding);
                message = String.Empty;

                // Unlike in GetItems, one empty page fails the whole item: the message is reported
                // and null is returned, discarding the chapters gathered so far.
                if (html == String.Empty)
                {
                    message = String.Format(
                        StringResolver.GetString(-128687567), item.Title(), this.SiteName);

                    if (!showMessage)
                    {
                        ErrorLog.LogError(message);
                    }
                    else
                    {
                        ErrorLog.ShowMessage(message);
                    }

                    return null;
                }

                // Hitting Constants.Setting26 on a later page returns the item with an empty Title
                // and keeps the chapters already added.
                if (html.Contains(Constants.Setting26))
                {
                    message = String.Format(
                        StringResolver.GetString(-128687608), item.Title(), this.SiteName);

                    if (!showMessage)
                    {
                        ErrorLog.LogError(message);
                    }
                    else
                    {
                        ErrorLog.ShowMessage(message);
                    }

                    item.Title(String.Empty);

                    return item;
                }

                document.LoadHtml(html);
                item.Chapters().AddRange(this.ParseLinkItems(document));
            }

            // Stored as a string, and only after every page has been added.
            item.ChapterCount(item.Chapters().Count.ToString());
        }
        catch (Exception)
        {
            message = String.Format(
                StringResolver.GetString(-128687005), item.Title(), this.SiteName);

            if (!showMessage)
            {
                ErrorLog.LogError(message);
            }
            else
            {
                ErrorLog.ShowMessage(message);
            }

            return null;
        }

        return item;
    }

    /// <summary>
    /// Reads one LinkItem per node that the selector matches. SelectNodes gives null when nothing
    /// matches, which yields an empty list here. The title comes from a child node when there is
    /// one, and otherwise from the link node's own text. Any exception returns null instead of a
    /// list.
    /// </summary>
    public List<LinkItem> ParseLinkItems(HtmlAgilityPack.HtmlDocument document)
    {
        try
        {
            List<LinkItem> links = new List<LinkItem>();
            HtmlAgilityPack.HtmlNode root = document.DocumentNode;
            HtmlAgilityPack.HtmlNodeCollection linkNodes = root.SelectNodes(StringResolver.GetString(-128620831));

            if (linkNodes != null)
            {
                for (Int32 index = 0; index < linkNodes.Count; index++)
                {
                    LinkItem link = new LinkItem();
                    link.Url(HttpUtility.HtmlDecode(linkNodes[index].GetAttributeValue(StringResolver.GetString(-128708407), String.Empty)).Trim());
                    HtmlAgilityPack.HtmlNode titleNode = linkNodes[index].SelectSingleNode(StringResolver.GetString(-128620839)) ?? linkNodes[index];
                    link.Title(HttpUtility.HtmlDecode(titleNode.InnerText).Trim());
                    links.Add(link);
                }
            }

            return links;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns null; this class builds its chapter lists with ParseLinkItems instead.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string html)
    {
        return null;
    }

    /// <summary>
    /// Returns null when the page is empty, lacks the expected marker or raises any exception, such
    /// as one from a missing page container. Otherwise each page node's attribute value is appended
    /// to the chapter URL, and the resulting URLs go to ChapterFetcher, whose FetchAll result is
    /// returned unchanged.
    /// </summary>
    public override List<String> GetDownloadLinks(LinkItem chapter)
    {
        try
        {
            String html = HttpFetcher.DownloadPageEncoded(chapter.Url(), null, SiteSettings.Proxy, false, this.SaveCookies, this._htmlEncoding);

            if (html == String.Empty || !html.Contains(StringResolver.GetString(-128622357)))
            {
                return null;
            }

            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);

            HtmlAgilityPack.HtmlNode root = document.DocumentNode;

            List<String> pageValues = new List<String>();

            HtmlAgilityPack.HtmlNode pageContainer = root.SelectSingleNode(StringResolver.GetString(-128620860));
            HtmlAgilityPack.HtmlNodeCollection pageNodes = pageContainer.SelectNodes(StringResolver.GetString(-128651225));

            for (Int32 index = 0; index < pageNodes.Count; index++)
            {
                pageValues.Add(pageNodes[index].GetAttributeValue(StringResolver.GetString(-128698494), String.Empty));
            }

            List<String> pageUrls = new List<String>();
            // Example: values "a" and "b" give two URLs, the chapter URL followed by "a" and the
            // chapter URL followed by "b".
            for (Int32 index = 0; index < pageValues.Count; index++)
            {
                pageUrls.Add(chapter.Url() + pageValues[index]);
            }

            ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128675631), StringResolver.GetString(-128675709));
            return fetcher.FetchAll();
        }
        catch
        {
            return null;
        }
    }

}
