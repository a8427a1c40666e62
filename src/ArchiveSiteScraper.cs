/*
 * Scrapes one site through the SiteScraper3 contract. GetItems downloads a single listing page,
 * cuts it to a marked region and turns each regex match into a Chapter whose URL is the listing
 * address plus the captured path. FillDetails stops early on an empty page or a page containing
 * Constants.Setting26; otherwise it sets a default cover and fills the chapter list through
 * BuildEntries. GetDownloadLinks turns relative page paths into absolute page URLs, hands them to
 * a ChapterFetcher, and prefixes each image path it gets back with the listing address.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Web;

public sealed class ArchiveSiteScraper : SiteScraper3
{
	/// <summary>
	/// No cookies are preloaded, and every download below passes null instead of the Cookies
	/// container; SaveCookies only sets the last download argument to true.
	/// </summary>
	public ArchiveSiteScraper()
	{
		SiteName = StringResolver.GetString(-128686722);
		ReferrerUrl = StringResolver.GetString(-128686743);
		SaveCookies = true;
	}

	//parses html, extract manga list.
	public override List<Chapter> GetItems()
	{
		// The same string serves as the listing address and as the prefix for item URLs and image
		// URLs, so all three stay in step.
		string html = HttpFetcher.DownloadPage(StringResolver.GetString(-128686756), null, SiteSettings.Proxy, false, SaveCookies);

		// An empty string counts as a failed download: the user sees a message and the caller gets
		// null rather than an empty list.
		if(html == string.Empty)
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + SiteName + StringResolver.GetString(-128687891));
			return null;
		}

		try
		{
			// Matching runs only on the text between the two markers; the end marker is the same
			// one used in BuildEntries and GetDownloadLinks.
			html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128686661), StringResolver.GetString(-128686677)); //use only these values

			List<Chapter> items = new List<Chapter>();

			string pattern = StringResolver.GetString(-128686693);

			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
			{
				Chapter item = new Chapter();
				// Group 1 is a path appended to the listing address, and group 2 is the title,
				// trimmed after decoding; a group 1 of ' x/1 ' becomes the address followed by
				// 'x/1'.
				item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128686756) + match.Groups[1].Value.Trim()));
				item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
				items.Add(item);
			}

			return items;
		}
		catch
		{
			// Any exception while parsing shows a message and falls through to the null return
			// below.
			ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + SiteName + StringResolver.GetString(-128687793));
		}
		return null;
	}

	//parses html, extract details for manga
	public override Chapter FillDetails(Chapter mangaInfo, bool showErrors)
	{
		string html = HttpFetcher.DownloadPage(mangaInfo.Url(), null, SiteSettings.Proxy, true, SaveCookies);

		string message = string.Empty;
		if(html == string.Empty)
		{
			message = string.Format(StringResolver.GetString(-128687567), mangaInfo.Title(), SiteName);
			// showErrors chooses between a message box and an appended error-log entry; each
			// failure branch below makes the same choice.
			if(!showErrors)
				ErrorLog.LogError(message);
			else
				ErrorLog.ShowMessage(message);
			return null;
		}

		// This case is not a failure: the item comes back with an empty title, so the result
		// differs from the null returned on errors.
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

		//no details available
		try
		{
			// No detail fields are parsed here; only the default cover, the chapter list and its
			// count are set.
			mangaInfo.CoverUrl(Constants.DefaultCoverUrl);
			// BuildEntries returns null when it throws internally, so the Count on the next line
			// then throws and control lands in the catch below.
			mangaInfo.Chapters(BuildEntries(html, mangaInfo.Url()));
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
		// Returns a new empty list for any input; this scraper builds its chapter lists with
		// BuildEntries instead.
		return new List<LinkItem>();
	}

	//extracts all chapters from the html
	public List<LinkItem> BuildEntries(string html, string baseUrl)
	{
		try
		{
			// Uses a different start marker from GetItems but the same end marker.
			html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128686635), StringResolver.GetString(-128686677)); //use only these values

			List<LinkItem> chapters = new List<LinkItem>();

			string pattern = StringResolver.GetString(-128686538);

			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
			{
				LinkItem link = new LinkItem();
				// Chapter URLs are relative to the item's own URL and joined with a separator
				// string; base 'a' and group ' 3 ' give 'a', the separator, then '3'.
				link.Url(HttpUtility.HtmlDecode(baseUrl + StringResolver.GetString(-128688033) + match.Groups[1].Value.Trim()));
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
				chapters.Add(link);
			}

			return chapters;
		}
		catch
		{
			// Any failure yields null, not an empty list.
			return null;
		}
	}

	//parses chapter URL, extracts all page URLs for chapter
	public override List<string> GetDownloadLinks(LinkItem chapter)
	{
		try
		{
			string html = HttpFetcher.DownloadPage(chapter.Url(), null, SiteSettings.Proxy, false, SaveCookies);
			// A page without the marker string yields null before any parsing; the same string is
			// passed to ChapterFetcher later.
			if(html == string.Empty || !html.Contains(StringResolver.GetString(-128686475)))
					return null;

			List<string> relativeUrls = new List<string>();

			html = TextExtractor.ExtractBetween(html, StringResolver.GetString(-128686481), StringResolver.GetString(-128686677)); //use only these values

			string pattern = StringResolver.GetString(-128686523);

			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for(Match match = regex.Match(html); match.Success ; match = match.NextMatch())
			{
				relativeUrls.Add(match.Groups[1].Value);
			}

			//convert relative URL to absolute
			List<string> pageUrls = new List<string>();
			for(int index = 0; index < relativeUrls.Count; index++)
			{
				// Each relative path is joined to the chapter URL with the same separator that
				// BuildEntries uses.
				pageUrls.Add(chapter.Url() + StringResolver.GetString(-128688033) + relativeUrls[index]);
			}

			// The fetcher gets this scraper, the absolute page URLs and two marker strings, and
			// returns image paths that the loop below makes absolute.
			ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128686475), StringResolver.GetString(-128686464));
			List<string> imageUrls = fetcher.FetchAll();

			int count;
			int position;
			// Count is read once before the loop; elements are replaced in place, so the list
			// length does not change.
			for(count = imageUrls.Count, position = 0; position < count; position++)
			{
				imageUrls[position] = StringResolver.GetString(-128686756) + imageUrls[position];
			}

			return imageUrls;
		}
		catch
		{
			return null;
		}
	}
}
