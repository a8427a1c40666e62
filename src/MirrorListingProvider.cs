/*
 * Scrapes an alphabetical directory site into Chapter objects, then fills in one entry's details
 * and resolves its page image URLs. GetItems walks 27 directory sections, each possibly spanning
 * several pages, and ParseDirectoryPage adds one Chapter per matched link. FillDetails downloads
 * the entry page and runs GetGenres and NormalizeUrl on that HTML. GetDownloadLinks gathers
 * chapter URLs and hands them to ChapterFetcher to collect page images. SaveCookies, set in the
 * constructor, is passed to every download.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

#endregion Using Directives

public sealed class MirrorListingProvider : SiteScraper3 {

	#region Constructors

	public MirrorListingProvider(){
		SiteName = "MangaFox";
		ReferrerUrl = "http://mangafox.me/";
		SaveCookies = true;
		FollowRedirects = true;
	}

	#endregion Constructors

	#region Public Methods

	public override List<Chapter> GetItems(){
		List<Chapter> comicJobList = new List<Chapter>();
		string[] directoryUrls =
			{
				"http://mangafox.me/directory/?az=a", "http://mangafox.me/directory/?az=b", "http://mangafox.me/directory/?az=c",
				"http://mangafox.me/directory/?az=d", "http://mangafox.me/directory/?az=e", "http://mangafox.me/directory/?az=f",
				"http://mangafox.me/directory/?az=g", "http://mangafox.me/directory/?az=h", "http://mangafox.me/directory/?az=i",
				"http://mangafox.me/directory/?az=j", "http://mangafox.me/directory/?az=k", "http://mangafox.me/directory/?az=l",
				"http://mangafox.me/directory/?az=m", "http://mangafox.me/directory/?az=n", "http://mangafox.me/directory/?az=o",
				"http://mangafox.me/directory/?az=p", "http://mangafox.me/directory/?az=q", "http://mangafox.me/directory/?az=r",
				"http://mangafox.me/directory/?az=s", "http://mangafox.me/directory/?az=t", "http://mangafox.me/directory/?az=u",
				"http://mangafox.me/directory/?az=v", "http://mangafox.me/directory/?az=w", "http://mangafox.me/directory/?az=x",
				"http://mangafox.me/directory/?az=y", "http://mangafox.me/directory/?az=z", "http://mangafox.me/directory/?az=9",
			};

		try{
			foreach(string directoryUrl in directoryUrls){
				string html = HttpFetcher.DownloadPage(string.Format("{0}&view=list", directoryUrl), null, SiteSettings.Proxy, false, SaveCookies);

				if(html == string.Empty){
					ErrorLog.ShowMessage("Error( Open " + SiteName + " site ): - Web Access Problem -");
					// An empty first page for any section abandons the whole listing and discards
					// the entries already gathered. An empty later page is only skipped.
					return null;
				}

				string lastPage;
				lastPage = TextExtractor.MatchFirstGroup(html, "<a href=\"[^\"]+\" class=\"last\">([0-9]+)</a>").Trim();
				int pageCount = NumberParser.ParseInt(lastPage, 0);
				ParseDirectoryPage(html, comicJobList);

				for(int page=2; page<=pageCount; page++){
					// Later pages put the page number before the query, so ".../?az=b" becomes
					// ".../3/?az=b&view=list" for page 3.
					html = HttpFetcher.DownloadPage(string.Format("{0}&view=list", directoryUrl.Replace("/?", "/" + page.ToString() + "/?")), null, SiteSettings.Proxy, false, SaveCookies);

					if(html != string.Empty){
						ParseDirectoryPage(html, comicJobList);
					}
				}
			}

			return comicJobList;
		}
		catch {
			ErrorLog.ShowMessage("Error( Open " + SiteName + " site ): - 페이지에 다음과 같은 문제가 있었습니다 -");
			return null;
		}
	}

	/// <summary>
	/// Group 1 is the entry link, stored as matched without decoding. Group 2 is the link text,
	/// trimmed and HTML-decoded.
	/// </summary>
	private void ParseDirectoryPage(string htmlText, List<Chapter> comicJobList){
		string pattern;
		pattern = "<li>[\\s]+<b>[\\s]+<a[\\s]+class=\"tips\"[\\s]+title=\"[^\"]*\"[\\s]+rel=\"[^\"]*\"[\\s]+href=\"([^\"]*)\">([^<]+)</a>";
		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		Match match = regex.Match(htmlText);

		while(match.Success){
			Chapter chapter = new Chapter();
			chapter.Url(match.Groups[1].Value);
			chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
			comicJobList.Add(chapter);

			match = match.NextMatch();
		}
	}

	public override Chapter FillDetails(Chapter comicJob, bool showErrors){
		string html = HttpFetcher.DownloadPage(comicJob.Url() + "/", null, SiteSettings.Proxy, true, SaveCookies);
		string message = string.Empty;

		if (html == string.Empty){
			message = string.Format("Error( Open {0} in {1} site ): - Web Access Problem -", comicJob.Title(), SiteName);
			if (!showErrors){
				ErrorLog.LogError(message);
			}
			else{
				ErrorLog.ShowMessage(message);
			}
			return null;
		}

		if(html.Contains(Constants.Setting26)){
			message = string.Format("Error( Open {0} in {1} site ): - Not available -", comicJob.Title(), SiteName);
			if (!showErrors){
				ErrorLog.LogError(message);
			}
			else{
				ErrorLog.ShowMessage(message);
			}
			// An unavailable entry comes back with an emptied Title instead of null, which lets
			// callers tell it apart from a failed download.
			comicJob.Title(string.Empty);
			return comicJob;
		}

		try{
			comicJob.Genres(GetGenres(html));
			// Author is the title-tag text before " -" that ends in "title". Artist is then copied
			// from it, so the two always match.
			comicJob.Author(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(html, "<title>([^<]+[Tt][Ii][Tt][Ll][Ee]) -")).Trim());
			comicJob.Artist(comicJob.Author());
			comicJob.Summary(HttpUtility.HtmlDecode(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, "<div[^>]+title=\"([^\"]+)\">", "</div>")))).Trim());
			comicJob.Status(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(html, "<span class=\"([0-9]+cm)\">")).Trim());
			// The captured span class is compared case-insensitively with "completed". A match
			// stores "-1"; anything else, including an empty match, stores "-2".
			if(string.Compare(comicJob.Status(), "completed", true)==0){ comicJob.Status("-1"); }else{ comicJob.Status("-2");}
			comicJob.CoverUrl(TextExtractor.MatchFirstGroup(html, "<div class=\"cover\"><img src=\"([^\"]*)\" width=\"[^\"]+\"").Trim());
			comicJob.Chapters(NormalizeUrl(html));
			comicJob.ChapterCount(comicJob.Chapters().Count.ToString());
		}
		catch{
			message = string.Format("Error( Open {0} in {1} site ): - Page format problem -", comicJob.Title(), SiteName);
			if (!showErrors){
				ErrorLog.LogError(message);
			}else{
				ErrorLog.ShowMessage(message);
			}
			return null;
		}

		return comicJob;
	}

	/// <summary>
	/// Collects the path segment starting with c from each matching link between the chapters block
	/// and its footer, joined as "a | b | ". The last two characters are then cut, giving "a | b ".
	/// With no match, the Substring length is -2, which throws and yields an empty string.
	/// </summary>
	public override string GetGenres(string htmlText){
		try{
			htmlText = TextExtractor.ExtractBetween(htmlText, "<div id=\"chapters\">", "<div id=\"chapterslist_footer\">");
			string names = string.Empty;

			string pattern;
			pattern = "<a href=\"http://mangafox.me/manga/[^/]+/(c[^/]+)/\" title=\"[^\"]+\" class=\"tips\">";
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			Match match = regex.Match(htmlText);

			while(match.Success){
				names += match.Groups[1] + " | ";
				match = match.NextMatch();
			}

			return HttpUtility.HtmlDecode(names.Substring(0, names.Length-2));
		}
		catch{
			return string.Empty;
		}
	}

	#endregion Public Methods

	#region Web Info Get Processes

	/// <summary>
	/// Reads the entry HTML passed in, not a title. Each matched link whose text ends in "title"
	/// becomes a LinkItem, with its URL rebuilt from the site's manga path and the captured
	/// remainder. Any exception returns null.
	/// </summary>
	public override List<LinkItem> NormalizeUrl(string title){
		try{
			List<LinkItem> links = new List<LinkItem>();

			#region ManganelSearch

			string pattern;
			pattern = "<li>[\\s]+<span>[\\s]+<span class=\"linktitle\"><a rel=[^>]+ href=\"http://mangafox.me/manga/([^\"]+)\" class=\"tips\">([^<]+[Tt][Ii][Tt][Ll][Ee])</a>";
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			Match match = regex.Match(title);

			while(match.Success){
				LinkItem link = new LinkItem();
				link.Url(HttpUtility.HtmlDecode("http://mangafox.me/manga/" + match.Groups[1].Value.Trim()));
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
				links.Add(link);

				match = match.NextMatch();
			}

			#endregion ManganelSearch

			return links;
		}
		catch{
			return null;
		}
	}

	public override List<string> GetDownloadLinks(LinkItem title){
		try{
			string html = HttpFetcher.DownloadPage(title.Url(), null, SiteSettings.Proxy, false, SaveCookies);

			if ((html == string.Empty)||(!html.Contains("<a href=\"http://mangafox.me/manga/"))){
				return null;
			}

			List<string> links = new List<string>();
			// Cuts the page from the first manga link to the chapters block, so only that part is
			// searched for chapter links.
			html = TextExtractor.ExtractBetween(html, "<a href=\"http://mangafox.me/manga/", "<div id=\"chapters\"");

			#region ManganelSearch

			string pattern;
			// Only links with a path segment beginning c, ch or v and ending in a slash are kept,
			// in page order.
			pattern = "<a[^>]+href=\"(http://mangafox.me/manga/[^\"]+/(c|ch|v)[^\"]+/)\">";
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			Match match = regex.Match(html);

			while(match.Success){
				links.Add(match.Groups[1].Value);
				match = match.NextMatch();
			}

			#endregion ManganelSearch

			// ChapterFetcher gets this scraper, the chapter URLs, a pattern for option values and
			// one for the main image source. Its combined list is then adjusted below.
			ChapterFetcher fetcher = new ChapterFetcher(this, links, "<option value=\"([0-9]+)\"[^>]*>", "<img src=\"([^\"]+)\"[^>]*id=\"image\"");
			List<string> pages = fetcher.FetchAll();
			List<string> result = new List<string>();

			string url;

			foreach(string page in pages){
				url = page;

				if(!url.Contains("http://")){
					url = "http://mangafox.me/" + url;
				}

				result.Add(url);
			}

			return result;
		}
		catch{
			return null;
		}
	}

	#endregion Web Info Get Processes

}
