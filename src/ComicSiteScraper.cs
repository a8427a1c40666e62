/*
 * Scrapes a paginated site. GetItems reads the total page count from the first listing page and
 * collects that page's items. It then downloads pages 2 through that count and merges their items,
 * skipping titles it has already seen. FillDetails parses genres, author, summary, status and
 * cover from an item page and gets chapters from NormalizeUrl, which decodes each regex match and
 * cleans the chapter title. GetDownloadLinks splits a delimited block in the chapter page into
 * image URLs. Every request sends the shared Cookies container, which the constructor seeds with
 * one cookie.
 */
using System;
using System.Text.RegularExpressions;
using System.Net;
using System.Collections.Generic;
using System.Web;

public sealed class ComicSiteScraper : SiteScraper3
{
	public ComicSiteScraper()
	{
		SiteName = StringResolver.GetString(-128694216);
		ReferrerUrl = StringResolver.GetString(-128703303);
		BaseUrl = StringResolver.GetString(-128703316);
		FollowRedirects = true;
		SaveCookies = true;

		// The Cookie constructor takes name, value, path and domain, so this cookie's domain is
		// the same string used as ReferrerUrl.
		Cookies.Add(new Cookie(StringResolver.GetString(-128703350), StringResolver.GetString(-128688041), StringResolver.GetString(-128688033), StringResolver.GetString(-128703303)));
	}

	//parses html, extract manga list.
	public override List<Chapter> GetItems()
	{
		string html = HttpFetcher.DownloadPage(StringResolver.GetString(-128703234), Cookies, SiteSettings.Proxy, false, SaveCookies);

		if(html == string.Empty)
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
			return null;
		}

		try
		{
			List<Chapter> items = new List<Chapter>();

			//find total pages
			string pagesText = TextExtractor.MatchFirstGroup(html, StringResolver.GetString(-128703267));
			// With a count of 0 or 1 the loop below does not run and only the first page
			// contributes; a count of 3 downloads pages 2 and 3.
			int pageCount = NumberParser.ParseInt(pagesText , 0);

			//exract manga from first page
			AddItemsFromHtml(html, items);
	
			//extract rest of manga (remaining pages if any)
			for(int page = 2; page <= pageCount; page++)
			{
				// The page number is formatted into a URL template; a page that downloads empty is
				// skipped rather than ending the list.
				html = HttpFetcher.DownloadPage(string.Format(StringResolver.GetString(-128703195), page.ToString()), Cookies, SiteSettings.Proxy, false, SaveCookies);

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

	//extracts all mangas from the html and adds them to the provided list (avoids duplicates)
	private void AddItemsFromHtml(string html, List<Chapter> items)
	{
		// Merges matches into the caller's list in place, so items from earlier pages stay first.
		string pattern = StringResolver.GetString(-128703220);

		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
		{
			Chapter item = new Chapter();
			// Group 1 is used as an absolute URL with no prefix, unlike the other scrapers.
			item.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
			item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());

			bool isNew = true;
			// Duplicates are found by title alone with a linear scan: of two items with the same
			// title but different URLs, only the first is kept.
			foreach(Chapter existing in items)
			{
				if(existing.Title() == item.Title())
				{
					isNew = false;
					break;
				}
			}

			if(isNew)
				items.Add(item);
		}
	}

	//parses html, extract details for manga
	public override Chapter FillDetails(Chapter mangaInfo, bool showErrors)
	{
		string html = HttpFetcher.DownloadPage(mangaInfo.Url(), Cookies, SiteSettings.Proxy, true, SaveCookies);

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
			// Each field is cut between a start marker and an end marker, stripped of tags,
			// decoded and trimmed; genres and author share the same end marker.
			mangaInfo.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128703050), StringResolver.GetString(-128683700)))).Trim());
			mangaInfo.Author(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128703077), StringResolver.GetString(-128683700)))).Trim());
			// Artist is copied from Author; no separate artist field is read.
			mangaInfo.Artist(mangaInfo.Author());
			// Separators in the summary are normalized before tags are removed.
			mangaInfo.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128702980), StringResolver.GetString(-128703500))))).Trim());
			mangaInfo.Status(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128702925), StringResolver.GetString(-128702932))).Trim()));
			string status = mangaInfo.Status().ToLower().Trim();
			// Status is reduced to one of two strings: the compared value when the lower-cased
			// text equals it, and the other value in every other case, including an empty
			// extraction.
			if(status == StringResolver.GetString(-128687156))
				mangaInfo.Status(StringResolver.GetString(-128687156));
			else
				mangaInfo.Status(StringResolver.GetString(-128687042));

			mangaInfo.CoverUrl(TextExtractor.ExtractBetween(html, StringResolver.GetString(-128702949), StringResolver.GetString(-128686981)));
			// A cover URL that lacks the checked substring is treated as relative and gets the
			// same string as BaseUrl prepended.
			if(!mangaInfo.CoverUrl().Contains(StringResolver.GetString(-128685209)))
				mangaInfo.CoverUrl(StringResolver.GetString(-128703316) + mangaInfo.CoverUrl());

			// NormalizeUrl returns null when it fails, which makes Count throw and sends control
			// to the catch below.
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

			string pattern = StringResolver.GetString(-128702855);

			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
			{
				LinkItem link = new LinkItem();
				link.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
				// The title has two substrings removed and a third replaced before decoding;
				// trimming happens before these replacements, not after.
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim().Replace(StringResolver.GetString(-128702816), string.Empty).Replace(StringResolver.GetString(-128702808), string.Empty).Replace(StringResolver.GetString(-128702832), StringResolver.GetString(-128683592))));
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
			string html = HttpFetcher.DownloadPage(chapter.Url(), Cookies, SiteSettings.Proxy, false, SaveCookies);
			// The start marker must be present or null is returned; ExtractBetween then uses the
			// same marker as the start of the page list.
			if(html == string.Empty || !html.Contains(StringResolver.GetString(-128702823)))
					return null;

			List<string> pages = new List<string>();
			string pageList = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128702823), StringResolver.GetString(-128702837));
			// Empty entries are dropped, so a trailing separator adds no blank URL; with ',' as
			// separator, 'a,b,' would give two entries.
			pages.AddRange(pageList.Split(new string[]{StringResolver.GetString(-128689114)}, StringSplitOptions.RemoveEmptyEntries));
			return pages;
		}
		catch
		{
			return null;
		}
	}
}
