/*
 * Scrapes a site whose pages are decoded with one fixed named encoding, merging titles from two
 * listing pages. GetItems walks the first listing by string offsets and the second by regex, and
 * it tags second-listing URLs with a suffix. FillDetails strips that tag, rewrites the URL to
 * another page and skips most metadata for tagged entries, then writes the tagged URL back.
 * NormalizeUrl downloads the chapter-list page that FillDetails finds. GetDownloadLinks expands a
 * chapter into page URLs for ChapterFetcher and prefixes each result.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class EncodingScraper : SiteScraper3
{
    /// <summary>
    /// Built once per instance from a named code page and passed to every DownloadPageEncoded call,
    /// so all pages are decoded the same way. Encoding.GetEncoding throws for an unknown name,
    /// which would make construction fail.
    /// </summary>
    private Encoding encoding = Encoding.GetEncoding(StringResolver.GetString(-128649658));

    public EncodingScraper()
    {
        SiteName = StringResolver.GetString(-128693712);
        ReferrerUrl = StringResolver.GetString(-128649547);
        SaveCookies = true;
    }

    public override List<Chapter> GetItems()
    {
        var text = HttpFetcher.DownloadPageEncoded(StringResolver.GetString(-128649559), null, SiteSettings.Proxy, false, SaveCookies, encoding);
        if (text == string.Empty)
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
            return null;
        }

        try
        {
            // Narrows the page to one section, so the marker search below cannot match anything
            // outside it.
            text = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128649498), StringResolver.GetString(-128686936));
            var list = new List<Chapter>();
            // Offset-based parse. Each pass reads one URL and one title, then drops the text
            // before the title, so the next search finds the following marker.
            while (text.Contains(StringResolver.GetString(-128649526)))
            {
                var chapter = new Chapter();
                // The URL starts 64 characters after the marker begins and runs to the next
                // terminator. For example, a marker at 100 and a terminator at 180 give num 164
                // and num2 16. If a terminator is missing, IndexOf gives -1, the length goes
                // negative, Substring throws and the catch returns null.
                var num = text.IndexOf(StringResolver.GetString(-128649526)) + 64;
                var num2 = text.IndexOf(StringResolver.GetString(-128686981), num) - num;
                chapter.Url(StringResolver.GetString(-128649459) + text.Substring(num, num2));
                // The title starts two characters after the next delimiter following the URL. Tags
                // are then removed, entities decoded and whitespace collapsed.
                num = text.IndexOf(StringResolver.GetString(-128649380), num + num2) + 2;
                num2 = text.IndexOf(StringResolver.GetString(-128702932), num) - num;
                chapter.Title(TextExtractor.CollapseWhitespace(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(text.Substring(num, num2)))));
                list.Add(chapter);
                // num now points past the marker, so removing up to it always makes progress. The
                // loop ends once no marker remains.
                text = text.Remove(0, num);
            }

            // Unlike the first listing, this download has no empty-result check.
            text = HttpFetcher.DownloadPageEncoded(StringResolver.GetString(-128649403), null, SiteSettings.Proxy, false, SaveCookies, encoding);
            text = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128649299), StringResolver.GetString(-128649344));
            var pattern = StringResolver.GetString(-128686693);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (var match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                var chapter2 = new Chapter();
                // The trailing suffix marks the entry as coming from the second listing;
                // FillDetails looks for it to choose its path.
                chapter2.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128649221) + match.Groups[1].Value.Trim() + StringResolver.GetString(-128649257)));
                chapter2.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
                var flag = false;
                // A case-insensitive title check against everything already listed, including
                // earlier matches from this loop. First-listing entries win, and only the first of
                // any repeated second-listing titles is kept.
                foreach (var item in list)
                {
                    if (string.Compare(item.Title(), chapter2.Title(), ignoreCase: true) == 0)
                    {
                        flag = true;
                        break;
                    }
                }

                if (!flag)
                {
                    list.Add(chapter2);
                }
            }

            return list;
        }
        catch
        {
            ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
            return null;
        }
    }

    public override Chapter FillDetails(Chapter chapter, bool showErrors)
    {
        var flag = false;
        var text = chapter.Url();
        // text keeps the URL as given, tag included, so it can be written back after a successful
        // fill.
        if (chapter.Url().Contains(StringResolver.GetString(-128649257)))
        {
            // Tagged entries lose the suffix and have one substring replaced by the second
            // listing's address. flag makes the parse below use the fetched URL itself as the
            // chapter-list source.
            chapter.Url(chapter.Url().Replace(StringResolver.GetString(-128649257), string.Empty).Replace(StringResolver.GetString(-128649267), StringResolver.GetString(-128649403)));
            flag = true;
        }

        var text2 = HttpFetcher.DownloadPageEncoded(chapter.Url(), null, SiteSettings.Proxy, true, SaveCookies, encoding);
        var text3 = string.Empty;
        if (text2 == string.Empty)
        {
            text3 = string.Format(StringResolver.GetString(-128687567), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text3);
            }
            else
            {
                ErrorLog.ShowMessage(text3);
            }

            return null;
        }

        // Returning the chapter with a blank title, instead of null, separates this case from a
        // failed download.
        if (text2.Contains(Constants.Setting26))
        {
            text3 = string.Format(StringResolver.GetString(-128687608), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text3);
            }
            else
            {
                ErrorLog.ShowMessage(text3);
            }

            chapter.Title(string.Empty);
            return chapter;
        }

        try
        {
            var text4 = string.Empty;
            // For tagged entries only the cover is set; author, artist, genres, summary and status
            // keep whatever values they already had.
            if (flag)
            {
                text4 = chapter.Url();
                chapter.CoverUrl(Constants.DefaultCoverUrl);
            }
            else
            {
                chapter.CoverUrl(TextExtractor.MatchFirstGroup(text2, StringResolver.GetString(-128649176)).Trim());
                chapter.Status(string.Empty);
                // Two page layouts are handled. A marker found after the first character selects
                // the first block; otherwise the second block runs, including when the marker sits
                // at index 0.
                var num = text2.IndexOf(StringResolver.GetString(-128649134));
                if (num > 0)
                {
                    text2 = text2.Remove(0, num);
                    chapter.Author(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128649025), StringResolver.GetString(-128648967))))));
                    chapter.Artist(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128648980), StringResolver.GetString(-128648900))))));
                    chapter.Genres(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128648944), StringResolver.GetString(-128648900))))));
                    num = text2.IndexOf(StringResolver.GetString(-128648864));
                    // Finds the summary start after a heading. If the heading is missing, IndexOf
                    // returns -1, and the second IndexOf or the Remove throws, sending the method
                    // to the catch.
                    num = text2.IndexOf(StringResolver.GetString(-128648786), num);
                    text2 = text2.Remove(0, num);
                    chapter.Summary(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128648786), StringResolver.GetString(-128648967))))));
                    // text4 is the chapter-list URL, taken from the first regex group after the
                    // summary.
                    text4 = TextExtractor.MatchFirstGroup(text2, StringResolver.GetString(-128648811)).Trim();
                }
                else
                {
                    // Different markers, same order as the first layout: author, artist and
                    // genres, then the summary and list URL from the text cut at the summary.
                    num = text2.IndexOf(StringResolver.GetString(-128648644));
                    num = text2.IndexOf(StringResolver.GetString(-128648659), num);
                    text2 = text2.Remove(0, num);
                    chapter.Author(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128648659), StringResolver.GetString(-128648967))))));
                    chapter.Artist(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128648679), StringResolver.GetString(-128648900))))));
                    chapter.Genres(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128648580), StringResolver.GetString(-128648900))))));
                    num = text2.IndexOf(StringResolver.GetString(-128648639));
                    num = text2.IndexOf(StringResolver.GetString(-128648786), num);
                    text2 = text2.Remove(0, num);
                    chapter.Summary(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(text2, StringResolver.GetString(-128648786), StringResolver.GetString(-128648967))))));
                    text4 = TextExtractor.MatchFirstGroup(text2, StringResolver.GetString(-128648516)).Trim();
                }
            }

            // NormalizeUrl downloads text4. A null result makes Reverse throw, which lands in the
            // catch. Reverse runs on the list returned by Chapters(), turning page order around.
            chapter.Chapters(NormalizeUrl(text4));
            chapter.Chapters().Reverse();
            chapter.ChapterCount(chapter.Chapters().Count.ToString());
            // Writes back the URL as it was on entry, tag included, so the entry keeps its
            // GetItems form after a successful fill.
            chapter.Url(text);
        }
        catch
        {
            text3 = string.Format(StringResolver.GetString(-128687005), chapter.Title(), SiteName);
            if (!showErrors)
            {
                ErrorLog.LogError(text3);
            }
            else
            {
                ErrorLog.ShowMessage(text3);
            }

            return null;
        }

        return chapter;
    }

    /// <summary>
    /// Downloads source and parses links from one section of it. Each link is source + separator +
    /// the captured value, and the title is group 2, decoded.
    /// </summary>
    public override List<LinkItem> NormalizeUrl(string source)
    {
        try
        {
            var text = HttpFetcher.DownloadPageEncoded(source, null, SiteSettings.Proxy, false, SaveCookies, encoding);
            // An empty download and any exception both yield null.
            if (text == string.Empty)
            {
                return null;
            }

            text = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128686635), StringResolver.GetString(-128686677));
            var list = new List<LinkItem>();
            var pattern = StringResolver.GetString(-128686538);
            for (var match = new Regex(pattern, RegexOptions.IgnoreCase).Match(text); match.Success; match = match.NextMatch())
            {
                var link = new LinkItem();
                link.Url(source + StringResolver.GetString(-128688033) + match.Groups[1].Value.Trim());
                link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
                list.Add(link);
            }

            return list;
        }
        catch
        {
            return null;
        }
    }

    public override List<string> GetDownloadLinks(LinkItem link)
    {
        try
        {
            var text = HttpFetcher.DownloadPageEncoded(link.Url(), null, SiteSettings.Proxy, false, SaveCookies, encoding);
            // The marker string must be present; it also marks the start of the section parsed
            // below.
            if (text == string.Empty || !text.Contains(StringResolver.GetString(-128686481)))
            {
                return null;
            }

            var list = new List<string>();
            text = TextExtractor.ExtractBetween(text, StringResolver.GetString(-128686481), StringResolver.GetString(-128686677));
            var pattern = StringResolver.GetString(-128697951);
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);
            for (var match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                list.Add(match.Groups[1].Value);
            }

            var list2 = new List<string>();
            for (var i = 0; i < list.Count; i++)
            {
                list2.Add(link.Url() + StringResolver.GetString(-128688033) + list[i]);
            }

            // Each FetchAll result is prefixed with a fixed string. A null result throws at Count,
            // so the method returns null.
            var fetcher = new ChapterFetcher(this, list2, StringResolver.GetString(-128686475), StringResolver.GetString(-128683402));
            var list3 = fetcher.FetchAll();
            for (var j = 0; j < list3.Count; j++)
            {
                list3[j] = StringResolver.GetString(-128648429) + list3[j];
            }

            return list3;
        }
        catch
        {
            return null;
        }
    }
}
