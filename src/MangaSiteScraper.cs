/*
 * Scrapes a fourth site through the SiteScraper3 overrides. GetItems reads a page count and builds
 * each further listing URL from a prefix, the page number and a suffix, and any empty page ends
 * the run with null. FillDetails extracts author and artist separately and cleans both the same
 * way. Unlike the other scrapers, NormalizeUrl has no catch and returns an empty list when its
 * section is missing. GetDownloadLinks appends the page names found on a link page to that link's
 * URL and passes the results to ChapterFetcher.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class MangaSiteScraper : SiteScraper3
{
	public MangaSiteScraper()
	{
		this.SiteName = StringResolver.GetString(-128695263);
		this.ReferrerUrl = StringResolver.GetString(-128676398);
		this.BaseUrl = StringResolver.GetString(-128676412);
		this.SaveCookies = true;
	}

	public override List<Chapter> GetItems()
	{
		string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128676334), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
		if (page == string.Empty)
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
			return null;
		}
		try
		{
			List<Chapter> items = new List<Chapter>();
			string pageCountText = TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128676242));
			// The count text is not trimmed here, and an unreadable value gives 0, so only the
			// first page is read.
			int pageCount = NumberParser.ParseInt(pageCountText, 0);
			this.AppendChapters(page, ref items);
			for (int i = 2; i <= pageCount; i++)
			{
				page = HttpFetcher.DownloadPage(StringResolver.GetString(-128676167) + i.ToString() + StringResolver.GetString(-128688033), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
				// An empty later page discards everything gathered so far and ends with null,
				// unlike the scraper that skips such pages.
				if (page == string.Empty)
				{
					ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
					return null;
				}
				this.AppendChapters(page, ref items);
			}
			return items;
		}
		catch
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
		}
		return null;
	}

	/// <summary>
	/// Public here, unlike the private versions in the other scrapers. It appends in place to the
	/// list it is given.
	/// </summary>
	public void AppendChapters(string page, ref List<Chapter> items)
	{
		string pattern = StringResolver.GetString(-128676105);
		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
		{
			Chapter item = new Chapter();
			item.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
			item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
			items.Add(item);
		}
	}

	public override Chapter FillDetails(Chapter item, bool showErrors)
	{
		string page = HttpFetcher.DownloadPage(item.Url(), null, SiteSettings.Proxy, true, this.SaveCookies);
		string message = string.Empty;
		if (page == string.Empty)
		{
			message = string.Format(StringResolver.GetString(-128687567), item.Title(), this.SiteName);
			if (!showErrors)
			{
				ErrorLog.LogError(message);
			}
			else
			{
				ErrorLog.ShowMessage(message);
			}
			return null;
		}
		if (page.Contains(Constants.Setting26))
		{
			message = string.Format(StringResolver.GetString(-128687608), item.Title(), this.SiteName);
			if (!showErrors)
			{
				ErrorLog.LogError(message);
			}
			else
			{
				ErrorLog.ShowMessage(message);
			}
			item.Title(string.Empty);
			return item;
		}
		try
		{
			item.Genres(this.GetGenres(page));
			// Author and artist each take text from their own start marker to a shared end marker.
			// The text is decoded, a fixed string is removed, tags are stripped and the result is
			// trimmed.
			item.Author(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128676050), StringResolver.GetString(-128685595))).Replace(StringResolver.GetString(-128702808), string.Empty)).Trim());
			item.Artist(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128676081), StringResolver.GetString(-128685595))).Replace(StringResolver.GetString(-128702808), string.Empty)).Trim());
			item.Status(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128675988), StringResolver.GetString(-128684990)))).Trim());
			// The fixed string is removed before the separators are normalized and tags are
			// stripped.
			item.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128676027), StringResolver.GetString(-128675912)).Replace(StringResolver.GetString(-128675952), string.Empty)))).Trim());
			item.CoverUrl(TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128675940)).Trim());
			item.Chapters(this.NormalizeUrl(page));
			item.ChapterCount(item.Chapters().Count.ToString());
		}
		catch
		{
			message = string.Format(StringResolver.GetString(-128687005), item.Title(), this.SiteName);
			if (!showErrors)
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
	/// Same join-and-trim logic as the other GetGenres override. With no matches, the Substring
	/// call throws and an empty string is returned.
	/// </summary>
	public override string GetGenres(string page)
	{
		try
		{
			page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128675884), StringResolver.GetString(-128685595));
			string genres = string.Empty;
			string pattern = StringResolver.GetString(-128675789);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				genres = genres + match.Groups[1].Value.Trim() + StringResolver.GetString(-128685562);
			}
			return HttpUtility.HtmlDecode(genres.Substring(0, genres.Length - 2)).Trim();
		}
		catch
		{
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns an empty list, not null, when the section is missing, so Count in FillDetails still
	/// works. Unlike the other scrapers, the URLs and titles are not HTML-decoded.
	/// </summary>
	public override List<LinkItem> NormalizeUrl(string page)
	{
		List<LinkItem> links = new List<LinkItem>();
		page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128675811), StringResolver.GetString(-128675727));
		if (page == string.Empty)
		{
			return links;
		}
		string pattern = StringResolver.GetString(-128675729);
		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
		{
			LinkItem link = new LinkItem();
			link.Url(match.Groups[1].Value.Trim());
			link.Title(match.Groups[2].Value.Trim());
			links.Add(link);
		}
		return links;
	}

	public override List<string> GetDownloadLinks(LinkItem link)
	{
		try
		{
			// The cookie-saving argument is the literal true here, not the SaveCookies field,
			// though the constructor sets that field to true as well.
			string page = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, true);
			if (page == string.Empty)
			{
				return null;
			}
			// A link page without this section ends in null, the same as a failed download.
			page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128675651), StringResolver.GetString(-128686677));
			if (page == string.Empty)
			{
				return null;
			}
			List<string> pageNames = new List<string>();
			string pattern = StringResolver.GetString(-128651248);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				pageNames.Add(match.Groups[1].Value);
			}
			string name = StringResolver.GetString(-128675709);
			List<string> pageUrls = new List<string>();
			for (int i = 0; i < pageNames.Count; i++)
			{
				// Each page name is appended to the link URL as it is. For example, ".../c1/" plus
				// "2.html" gives ".../c1/2.html".
				pageUrls.Add(link.Url() + pageNames[i]);
			}
			ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128675631), name);
			return fetcher.FetchAll();
		}
		catch
		{
		}
		return null;
	}
}
