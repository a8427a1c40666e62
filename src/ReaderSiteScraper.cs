/*
 * Scrapes a paginated site whose item and chapter links are relative. GetItems reads a page count
 * from the first listing page and then downloads the numbered pages 2 through that count. Every
 * match it finds gets the BaseUrl string as a prefix. FillDetails fetches the item URL with a
 * suffix appended, parses detail fields, and gets chapters from NormalizeUrl, which matches only
 * inside a marked region. GetDownloadLinks takes image URLs straight from regex matches on the
 * chapter page. The Cookies container is sent only with listing requests; detail and chapter
 * downloads pass null.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class ReaderSiteScraper : SiteScraper3
{
	public ReaderSiteScraper()
	{
		SiteName = StringResolver.GetString(-128688108);
		ReferrerUrl = StringResolver.GetString(-128688124);
		// The cookie uses the same value and path strings as ComicSiteScraper's cookie, but a
		// different name, and its domain is the ReferrerUrl string.
		Cookies.Add(new Cookie(StringResolver.GetString(-128688029), StringResolver.GetString(-128688041), StringResolver.GetString(-128688033), StringResolver.GetString(-128688124)));
		FollowRedirects = true;
		SaveCookies = true;
		// The same string is also the literal prefix used in AddItemsFromHtml and NormalizeUrl, so
		// changing one without the others splits the URLs.
		BaseUrl = StringResolver.GetString(-128688057);
	}

	//parses html, extract manga list.
	public override List<Chapter> GetItems()
	{
		string html = HttpFetcher.DownloadPage(StringResolver.GetString(-128687963), Cookies, SiteSettings.Proxy, false, SaveCookies);

		if(html == string.Empty)
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
			return null;
		}

		try
		{
			List<Chapter> items = new List<Chapter>();

			//find total pages
			string pagesText = TextExtractor.MatchFirstGroup(html, StringResolver.GetString(-128687906));
			// With a count of 0 or 1 only the first page is read; a count of 4 downloads pages 2,
			// 3 and 4.
			int pageCount = NumberParser.ParseInt(pagesText, 0);

			//exract manga from first page
			AddItemsFromHtml(html, items);
	
			//extract rest of manga (remaining pages if any)
			for(int page = 2; page <= pageCount; page++)
			{
				// The page URL is a fixed prefix with the page number appended; page 4 gives the
				// prefix followed by '4'.
				html = HttpFetcher.DownloadPage(StringResolver.GetString(-128687867) + page.ToString(), Cookies, SiteSettings.Proxy, false, SaveCookies);

				if(html != string.Empty)
				{
					AddItemsFromHtml(html, items);
				}
			}

			return items;
		}
		catch
		{
			// Any exception during paging or parsing shows a message, and null is returned below.
			ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
		}
		return null;
	}

	//extracts all mangas from the html and adds them to the provided list
	private void AddItemsFromHtml(string html, List<Chapter> items)
	{
		// There is no duplicate check, so an item that appears on two pages is added twice.
		string pattern = StringResolver.GetString(-128687698);

		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
		{
			Chapter item = new Chapter();
			item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128688057) + match.Groups[1].Value.Trim()));
			// The title is trimmed before decoding, so whitespace that comes out of decoding
			// remains.
			item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));

			items.Add(item);
		}
	}

	//parses html, extract details for manga
	public override Chapter FillDetails(Chapter mangaInfo, bool showErrors)
	{
		// The detail page is the item URL plus a fixed suffix, fetched without the Cookies
		// container.
		string html = HttpFetcher.DownloadPage(mangaInfo.Url() + StringResolver.GetString(-128687678), null, SiteSettings.Proxy, true, SaveCookies);

		string message = string.Empty;
		if(html == string.Empty)
		{
			message = string.Format(StringResolver.GetString(-128687567), mangaInfo.Title(), SiteName);
			if(!showErrors)
				ErrorLog.LogError(message);
			else
				ErrorLog.ShowMessage(message);
			return null;
		}

		if(html.Contains(Constants.Setting26))
		{
			message = string.Format(StringResolver.GetString(-128687608), mangaInfo.Title(), SiteName);
			if(!showErrors)
				ErrorLog.LogError(message);
			else
				ErrorLog.ShowMessage(message);

			mangaInfo.Title(string.Empty);
			return mangaInfo;
		}

		try
		{
			mangaInfo.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128687525), StringResolver.GetString(-128687462)))).Trim());
			mangaInfo.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128687487), StringResolver.GetString(-128687462)))).Trim());
			mangaInfo.Artist(mangaInfo.Author());
			// After decoding, one more substring is removed from the summary before the final
			// trim.
			mangaInfo.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128687422), StringResolver.GetString(-128687351))))).Replace(StringResolver.GetString(-128687275), string.Empty).Trim());
			// Status is only trimmed here; it is not tag-stripped or decoded before the comparison
			// below.
			mangaInfo.Status(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128687293), StringResolver.GetString(-128687108)).Trim());
			string status = mangaInfo.Status().ToLower().Trim();
			// The lower-cased status is compared with one string but, on a match, replaced by a
			// different one; anything else, including empty text, becomes the fallback value.
			if(status == StringResolver.GetString(-128687127))
				mangaInfo.Status(StringResolver.GetString(-128687156));
			else
				mangaInfo.Status(StringResolver.GetString(-128687042));

			// The cover URL is kept exactly as extracted, with no prefix added.
			mangaInfo.CoverUrl(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128687063), StringResolver.GetString(-128686981)));
			// A null result from NormalizeUrl makes Count throw, so the catch below reports a
			// parse failure.
			mangaInfo.Chapters(NormalizeUrl(html));
			mangaInfo.ChapterCount(mangaInfo.Chapters().Count.ToString());
		}
		catch
		{
			message = string.Format(StringResolver.GetString(-128687005), mangaInfo.Title(), SiteName);
			if(!showErrors)
				ErrorLog.LogError(message);
			else
				ErrorLog.ShowMessage(message);
			return null;
		}

		return mangaInfo;
	}

	//parses string containing html, extract all the chapters in a list
	public override List<LinkItem> NormalizeUrl(string html)
	{
		try
		{
			List<LinkItem> chapters = new List<LinkItem>();

			// Chapter matching is limited to the text between these two markers.
			html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128687026), StringResolver.GetString(-128686936));

			string pattern = StringResolver.GetString(-128686949);

			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
			{
				LinkItem link = new LinkItem();
				link.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128688057) + match.Groups[1].Value.Trim()));
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
				chapters.Add(link);
			}

			return chapters;
		}
		catch
		{
			return null;
		}
	}

	//parses chapter URL, extracts all page URLs for chapter
	public override List<string> GetDownloadLinks(LinkItem chapter)
	{
		try
		{
			string html = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, false, SaveCookies);
			// A page without this marker string returns null before any matching is done.
			if(html == string.Empty || !html.Contains(StringResolver.GetString(-128686789)))
					return null;

			List<string> pages = new List<string>();

			string pattern = StringResolver.GetString(-128686830);

			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
			{
				// Group 1 is used as it stands after trimming, with no prefix and no decoding.
				pages.Add(match.Groups[1].Value.Trim());
			}

			return pages;
		}
		catch
		{
			return null;
		}
	}
}
