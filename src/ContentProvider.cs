/*
 * A site-specific scraper built on SiteScraper3. GetItems turns a listing page into Chapter
 * entries whose URL is a prefix plus the title. FillDetails fetches a chapter's page and rebuilds
 * its LinkItem list, and GetDownloadLinks turns one link into page URLs and gives them to
 * ChapterFetcher, which returns the image addresses. Every fetch goes through
 * HttpFetcher.DownloadPage with SiteSettings.Proxy. Failures come back as null, with a message
 * shown or logged through ErrorLog.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Web;

using System.Drawing.Imaging;

public sealed class ContentProvider : SiteScraper3
{
	public ContentProvider()
	{
		this.SiteName = StringResolver.GetString(-128695281);
		this.ReferrerUrl = StringResolver.GetString(-128620759);
		this.BaseUrl = StringResolver.GetString(-128620798);
		// SaveCookies is passed in DownloadPage's useCompression position below, so this flag
		// decides whether gzip and deflate are requested.
		this.SaveCookies = true;
		this.FollowRedirects = true;
	}

	public override List<Chapter> GetItems()
	{
		// With returnError false, a failed fetch yields an empty string, which is what the check
		// below tests for.
		string page = HttpFetcher.DownloadPage(StringResolver.GetString(-128662169), null, SiteSettings.Proxy, false, this.SaveCookies);
		if (page == string.Empty)
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
			return null;
		}
		try
		{
			List<Chapter> items = new List<Chapter>();
			// The page is narrowed to the region between two markers before matching. If the start
			// marker is missing, the region is empty and an empty list is returned, not null.
			page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128620674), StringResolver.GetString(-128686936));
			string pattern = StringResolver.GetString(-128620734);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				Chapter item = new Chapter();
				item.Title(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
				// The URL is built from the decoded, trimmed title, so renaming a chapter changes
				// its URL.
				item.Url(StringResolver.GetString(-128620640) + item.Title());
				items.Add(item);
			}

			return items;
		}
		catch
		{
			ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
			return null;
		}
	}

	public override List<LinkItem> NormalizeUrl(string url)
	{
		return new List<LinkItem>();
	}

	public override Chapter FillDetails(Chapter chapter, bool showErrors)
	{
		// The resolved marker followed by the title is cut out of the stored URL before fetching.
		string url = chapter.Url().Replace(StringResolver.GetString(-128699058) + chapter.Title(), string.Empty);
		// returnError is true here, so a failed request returns the exception text, which then
		// goes through the Constants.Setting26 check and parsing like a page body.
		string page = HttpFetcher.DownloadPage(url, null, SiteSettings.Proxy, true, this.SaveCookies);
		string message = string.Empty;
		if (page == string.Empty)
		{
			message = string.Format(StringResolver.GetString(-128687567), chapter.Title(), this.SiteName);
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
		// In this case the chapter comes back with an empty title instead of null, so callers can
		// tell it apart from a failed fetch.
		if (page.Contains(Constants.Setting26))
		{
			message = string.Format(StringResolver.GetString(-128687608), chapter.Title(), this.SiteName);
			if (!showErrors)
			{
				ErrorLog.LogError(message);
			}
			else
			{
				ErrorLog.ShowMessage(message);
			}
			chapter.Title(string.Empty);
			return chapter;
		}
		try
		{
			string section = TextExtractor.ExtractBetween(page, string.Format(StringResolver.GetString(-128620667), chapter.Title()), StringResolver.GetString(-128685595));
			// Clearing first means a repeat call replaces the links instead of appending to them.
			chapter.Chapters().Clear();
			string pattern = StringResolver.GetString(-128697995);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(section); match.Success; match = match.NextMatch())
			{
				LinkItem link = new LinkItem();
				// Group 1 is appended to the base address to form the link URL, and group 2
				// becomes the link title.
				link.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128620798) + match.Groups[1].Value).Trim());
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
				chapter.Chapters().Add(link);
			}
			chapter.CoverUrl(Constants.DefaultCoverUrl);
			chapter.ChapterCount(chapter.Chapters().Count.ToString());
		}
		catch
		{
			message = string.Format(StringResolver.GetString(-128687005), chapter.Title(), this.SiteName);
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

		return chapter;
	}

	public override List<string> GetDownloadLinks(LinkItem link)
	{
		try
		{
			string page = HttpFetcher.DownloadPage(link.Url(), null, SiteSettings.Proxy, false, this.SaveCookies);
			// A page without the section's start marker is treated like a failed fetch.
			if (page == string.Empty || !page.Contains(StringResolver.GetString(-128620545)))
			{
				return null;
			}
			// The prefix is the base address plus the text between two markers. Each name found
			// below is appended to it with a trailing separator to form one page URL.
			string prefix = StringResolver.GetString(-128620798) + TextExtractor.ExtractBetween(page, StringResolver.GetString(-128620561), StringResolver.GetString(-128686981));
			List<string> names = new List<string>();
			page = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128620545), StringResolver.GetString(-128697042));
			string pattern = StringResolver.GetString(-128712430);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				names.Add(match.Groups[1].Value);
			}

			List<string> pageUrls = new List<string>();
			for (int i = 0; i < names.Count; i++)
			{
				pageUrls.Add(prefix + names[i] + StringResolver.GetString(-128688033));
			}

			// The list from FetchAll is returned unchanged. Any exception on the way, including in
			// the fetcher, becomes null.
			ChapterFetcher fetcher = new ChapterFetcher(this, pageUrls, StringResolver.GetString(-128651182), StringResolver.GetString(-128620607));
			return fetcher.FetchAll();
		}
		catch
		{
			return null;
		}
	}
}
