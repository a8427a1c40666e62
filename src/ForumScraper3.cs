/*
 * Scrapes a third site through the SiteScraper3 overrides. It sets no BaseUrl, so matched URLs are
 * used as given or joined to their own fixed prefixes. GetItems reads a page count from text
 * between two markers and appends entries from every listing page. FillDetails takes genres from
 * GetGenres and sets status by whether a marker is present. NormalizeUrl narrows the page only
 * when compact view is off. GetDownloadLinks builds the page URLs and returns what
 * ChapterFetcher.FetchAll produces.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class ForumScraper3 : SiteScraper3
{
	public ForumScraper3()
	{
		this.SiteName = StringResolver.GetString(-128696266);
		this.ReferrerUrl = StringResolver.GetString(-128655611);
		this.SaveCookies = true;
		this.FollowRedirects = true;
	}

	public override List<Chapter> GetItems()
	{
		string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128655493), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
		if (page == string.Empty)
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
			return null;
		}
		try
		{
			List<Chapter> items = new List<Chapter>();
			// The count text lies between two markers and parses to 0 when it is absent, which
			// leaves only the first page.
			string pageCountText = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128655538), StringResolver.GetString(-128686981)).Trim();
			int pageCount = NumberParser.ParseInt(pageCountText, 0);
			this.AppendChapters(page, ref items);
			for (int i = 2; i <= pageCount; i++)
			{
				// The page variable is reused for each listing page. Empty pages are skipped, so
				// the result can come back with pages missing and no report.
				page = HttpFetcher.DownloadPage(string.Format(StringResolver.GetString(-128655472), i.ToString()), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
				if (page != string.Empty)
				{
					this.AppendChapters(page, ref items);
				}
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
	/// The URL is trimmed before decoding, while the title is decoded before trimming.
	/// </summary>
	private void AppendChapters(string page, ref List<Chapter> items)
	{
		string pattern = StringResolver.GetString(-128655387);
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
		string page = HttpFetcher.DownloadPage(item.Url(), this.Cookies, SiteSettings.Proxy, true, this.SaveCookies);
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
			item.Author(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128671706), StringResolver.GetString(-128702932)))).Trim());
			item.Artist(item.Author());
			item.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128671744), StringResolver.GetString(-128703500))))).Trim());
			// Status is one of the same two fixed strings used by AltSiteScraper, chosen only by
			// whether this marker appears anywhere on the page.
			if (page.Contains(StringResolver.GetString(-128671642)))
			{
				item.Status(StringResolver.GetString(-128687156));
			}
			else
			{
				item.Status(StringResolver.GetString(-128687042));
			}
			item.CoverUrl(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128653591), StringResolver.GetString(-128686981)).Trim());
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
	/// Narrows the page to a section, joins group 1 of every match with a fixed separator, and then
	/// drops the last two characters. With no matches the string is empty, Substring(0, -2) throws,
	/// and the method returns an empty string.
	/// </summary>
	public override string GetGenres(string page)
	{
		try
		{
			page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128671672), StringResolver.GetString(-128685595));
			string genres = string.Empty;
			string pattern = StringResolver.GetString(-128671557);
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

	public override List<LinkItem> NormalizeUrl(string page)
	{
		try
		{
			List<LinkItem> links = new List<LinkItem>();
			string pattern = string.Empty;
			// With compact view off, matching is limited to a section of the page. With it on, the
			// whole page is searched.
			if (!SiteSettings.IsCompactView)
			{
				page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128671500), StringResolver.GetString(-128686936));
			}
			pattern = StringResolver.GetString(-128671535);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				LinkItem link = new LinkItem();
				link.Url(HttpUtility.HtmlDecode(match.Groups[1].Value.Trim()));
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
				// The replacement repeats until the title no longer contains the string, so
				// occurrences formed by an earlier replacement are also replaced.
				while (link.Title().Contains(StringResolver.GetString(-128702832)))
				{
					link.Title(link.Title().Replace(StringResolver.GetString(-128702832), StringResolver.GetString(-128683592)));
				}
				links.Add(link);
			}
			return links;
		}
		catch
		{
		}
		return null;
	}

	public override List<string> GetDownloadLinks(LinkItem link)
	{
		try
		{
			// This request passes null cookies, while the listing and detail requests pass the
			// instance Cookies.
			string page = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
			if (page == string.Empty || !page.Contains(StringResolver.GetString(-128671362)))
			{
				return null;
			}
			List<string> pageUrls = new List<string>();
			page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128671362), StringResolver.GetString(-128686677));
			string pattern = StringResolver.GetString(-128671397);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				// Each matched path is joined to a fixed prefix and then decoded, which gives one
				// URL per page in document order.
				pageUrls.Add(HttpUtility.HtmlDecode(StringResolver.GetString(-128671343) + match.Groups[1].Value.Trim()));
			}
			ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128671246), StringResolver.GetString(-128671261));
			return fetcher.FetchAll();
		}
		catch
		{
		}
		return null;
	}
}
