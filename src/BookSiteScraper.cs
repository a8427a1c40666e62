/*
 * Scrapes a second site through the same SiteScraper3 overrides, using DownloadPage with the
 * instance Cookies on listing, detail and link requests. GetItems reads one listing page.
 * FillDetails adds a fixed suffix to the entry URL, then pulls genres, author (reused as artist),
 * summary, status with a default, cover and the link list. NormalizeUrl builds each link title
 * from up to four regex groups. GetDownloadLinks collects the per-page URLs from a link page,
 * hands them to ChapterFetcher, and shortens each returned URL at the last occurrence of a marker.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

public sealed class BookSiteScraper : SiteScraper3
{
	public BookSiteScraper()
	{
		this.SiteName = StringResolver.GetString(-128680869);
		this.ReferrerUrl = StringResolver.GetString(-128656284);
		this.BaseUrl = StringResolver.GetString(-128656293);
		this.SaveCookies = true;
	}

	public override List<Chapter> GetItems()
	{
		// Only one listing page is read, and there is no pagination.
		string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128656202), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
		if (page == string.Empty)
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
			return null;
		}
		try
		{
			List<Chapter> items = new List<Chapter>();
			string pattern = StringResolver.GetString(-128656225);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				Chapter item = new Chapter();
				// The URL is used as matched with no base prefix, and it is decoded before it is
				// trimmed.
				item.Url(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
				item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
				items.Add(item);
			}
			return items;
		}
		catch
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
		}
		return null;
	}

	public override Chapter FillDetails(Chapter item, bool showErrors)
	{
		// A fixed suffix is added to the stored entry URL before the request, and the stored URL
		// itself is left unchanged.
		string page = HttpFetcher.DownloadPage(item.Url() + StringResolver.GetString(-128656066), this.Cookies, SiteSettings.Proxy, true, this.SaveCookies);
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
		// Same marker handling as the other scrapers: the title is cleared and the item is
		// returned, not null.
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
			item.Genres(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128656110), StringResolver.GetString(-128684990)))).Trim());
			// The author is HTML-decoded before its tags are removed, the reverse of the genre
			// line above. The artist then copies it.
			item.Author(TextExtractor.RemoveTags(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128656015), StringResolver.GetString(-128684990))).Trim()));
			item.Artist(item.Author());
			item.Summary(HttpUtility.HtmlDecode(TextExtractor.RemoveTags(TextExtractor.NormalizeSeparators(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128656043), StringResolver.GetString(-128655965))))).Trim());
			item.Status(HttpUtility.HtmlDecode(TextExtractor.ExtractBetween(page, StringResolver.GetString(-128655982), StringResolver.GetString(-128700923))).Trim());
			// An empty status falls back to a fixed default, so Status is never left empty.
			if (item.Status() == string.Empty)
			{
				item.Status(StringResolver.GetString(-128701344));
			}
			item.CoverUrl(TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128655885)));
			item.Chapters(this.NormalizeUrl(page));
			// A null list from NormalizeUrl makes Count throw, which ends in a reported failure
			// and null.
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

	public override List<LinkItem> NormalizeUrl(string page)
	{
		try
		{
			List<LinkItem> links = new List<LinkItem>();
			string pattern = StringResolver.GetString(-128655936);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				LinkItem link = new LinkItem();
				link.Url(HttpUtility.HtmlDecode(match.Groups[1].Value));
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
				// The suffix is a fixed prefix plus group 3, a separator and group 4. The check
				// trims the whole suffix, so whitespace around the groups does not count. When the
				// trimmed suffix equals the fixed compared string, the title stays as matched.
				string suffix = StringResolver.GetString(-128709956) + HttpUtility.HtmlDecode(match.Groups[3].Value).Trim();
				suffix = suffix + StringResolver.GetString(-128683592) + HttpUtility.HtmlDecode(match.Groups[4].Value).Trim();
				if (suffix.Trim() != StringResolver.GetString(-128698937))
				{
					link.Title(link.Title() + suffix);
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
			string page = HttpFetcher.DownloadPage(link.Url(), this.Cookies, SiteSettings.Proxy, false, this.SaveCookies);
			if (page == string.Empty || !page.Contains(StringResolver.GetString(-128655727)))
			{
				return null;
			}
			List<string> imageUrls = new List<string>();
			List<string> pageUrls = new List<string>();
			// Extraction starts at the same marker the check above requires, so the regex only
			// sees the part after it.
			page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128655727), StringResolver.GetString(-128686677));
			string pattern = StringResolver.GetString(-128697951);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				pageUrls.Add(match.Groups[1].Value);
			}
			// ChapterFetcher receives this scraper, the page URLs in page order and two fixed
			// strings, and its results are appended in the order returned.
			ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128655731), StringResolver.GetString(-128655658));
			imageUrls.AddRange(fetcher.FetchAll());
			for (int i = 0; i < imageUrls.Count; i++)
			{
				int cut = imageUrls[i].LastIndexOf(StringResolver.GetString(-128655587));
				// The check cut > 0 leaves URLs without the marker (index -1), or with it at
				// position 0, unchanged. For example, a marker at index 20 in a 30-character URL
				// removes the last 10 characters.
				if (cut > 0)
				{
					imageUrls[i] = imageUrls[i].Remove(cut, imageUrls[i].Length - cut);
				}
			}
			return imageUrls;
		}
		catch
		{
		}
		return null;
	}
}
