/*
 * Scrapes a paged listing site into Chapter objects and, for one chosen entry, fills in its
 * details and gathers its download links. GetItems fetches the first list page, reads a page count
 * from it and walks the remaining pages, with ParseListPage adding one Chapter per matched list
 * item. FillDetails posts to an entry's URL, copies the heading into Summary and runs NormalizeUrl
 * on the same HTML to build the chapter list. GetDownloadLinks posts again and collects the raw
 * link targets. Failures return null rather than throwing.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

#endregion Using Directives

public sealed class ForumListingProvider : SiteScraper3 {

	#region Constructors

	public ForumListingProvider()
	{
		SiteName = "FiveSeven";
		ReferrerUrl = "http://www.severseveragency.com/";
		SaveCookies = false;
	}

	#endregion Constructors

	#region Public Methods

	public override List<Chapter> GetItems() {
		string html = HttpFetcher.DownloadPage("http://www.severseveragency.com/list_title_fs.php", null, SiteSettings.Proxy, false, SaveCookies);

		if(html == string.Empty){
			ErrorLog.ShowMessage("Error( Open " + SiteName + " site ): - Web Access Problem -");
			return null;
		}

		try{
			string lastPage;
			List<Chapter> comicJobList = new List<Chapter>();
			lastPage = TextExtractor.MatchFirstGroup(html, "<a href=\"#\">LAST<img src=\"http://www.severseveragency.com/img/icon-last.png\" alt=\"Last\" /></a>");
			// When the count is 0 or 1 the loop below never runs, so only the first page's items
			// are returned. A count of 3 requests pages 2 and 3 through the p query value.
			int pageCount = NumberParser.ParseInt(lastPage,0);

			#region SfsSearchOpen

			ParseListPage(html, comicJobList);

			#endregion SfsSearchOpen

			#region SfsSearch

			for(int i=2; i<=pageCount; i++){
				html = HttpFetcher.DownloadPage("http://www.severseveragency.com/list_title_fs.php?p=" + i.ToString() + "&ety=0", Cookies, SiteSettings.Proxy, false, SaveCookies);

				// A later page that fails to download is skipped without a message, so the result
				// may be partial rather than null.
				if(html != string.Empty){
					ParseListPage(html, comicJobList);
				}
			}

			#endregion SfsSearch

			return comicJobList;
		}
		catch {
			ErrorLog.ShowMessage("Error( Open " + SiteName + " site ): -페이지에 다음과 같은 문제가 있었습니다 -");
			return null;
		}
	}

	/// <summary>
	/// Group 1 is the item link and group 2 its heading text. Both are HTML-decoded and trimmed,
	/// and items are appended in page order with no duplicate check.
	/// </summary>
	private void ParseListPage(string htmlText, List<Chapter> comicJobList){
		string pattern;

		pattern = "<li class=\"invert\">[\\s]+<a href=\"([^\"]*)\">[^<]*</a>[\\s]+<h3><a href=\"[^\"]*\">[\\s]+([^<]+)[\\s]+</a></h3>";
		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		Match match = regex.Match(htmlText);

		while(match.Success){
			Chapter chapter = new Chapter();

			chapter.Url(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
			chapter.Title(HttpUtility.HtmlDecode(match.Groups[2].Value).Trim());
			comicJobList.Add(chapter);

			match = match.NextMatch();
		}
	}

	public override Chapter FillDetails(Chapter comicJob, bool showErrors) {
		string html;
		string message;
		html = HttpFetcher.PostPage(comicJob.Url(), "<ul class=\"figures\">[\\s]+([\\d\\D]+)[\\s]+</ul>[\\s]+</div>", Cookies, SiteSettings.Proxy, true, SaveCookies);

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

		// An unavailable entry returns the same object with an emptied Title rather than null, so
		// callers can tell it apart from a download failure.
		if(html.Contains(Constants.Setting26)){
			message = string.Format("Error( Open {0} in {1} site ): - Not available -", comicJob.Title(), SiteName);
			if (!showErrors){
				ErrorLog.LogError(message);
			}
			else{
				ErrorLog.ShowMessage(message);
			}
			comicJob.Title(string.Empty);
			return comicJob;
		}

		try{
			comicJob.Summary(HttpUtility.HtmlDecode(TextExtractor.CollapseWhitespace(TextExtractor.RemoveTags(TextExtractor.ExtractBetween(html, "<h1[^>]*>", "</h1>")))).Trim());
			// Status is always set to "-1" here; this method reads no status from the page.
			comicJob.Status("-1");
			comicJob.CoverUrl(TextExtractor.MatchFirstGroup(html, "<a href=\"([^\"]*)\"><img class=\"embed-responsive-item"));
			comicJob.Chapters(NormalizeUrl(html));
			comicJob.ChapterCount(comicJob.Chapters().Count.ToString());
		}
		catch{
			message = string.Format("Error( Open {0} in {1} site ): - Page format problem -", comicJob.Title(), SiteName);
			if (!showErrors){
				ErrorLog.LogError(message);
			}
			else{
				ErrorLog.ShowMessage(message);
			}
			return null;
		}

		return comicJob;
	}

	/// <summary>
	/// Despite the parameter name, it receives the detail page HTML and matches the same list-item
	/// shape as ParseListPage. Only headings whose text ends in "title" are kept, and any exception
	/// yields null instead of a list.
	/// </summary>
	public override List<LinkItem> NormalizeUrl(string title)	{
		try{
			List<LinkItem> links = new List<LinkItem>();

			#region SfsTitleSearch

			string pattern;
			pattern = "<li class=\"invert\">[\\s]+<a href=\"([^\"]*)\">[^<]*</a>[\\s]+<h3><a href=\"[^\"]*\">[\\s]+([^<]+[Tt][Ii][Tt][Ll][Ee])[\\s]+</a></h3>";
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			Match match = regex.Match(title);

			while(match.Success){
				LinkItem link = new LinkItem();
				link.Url(HttpUtility.HtmlDecode(match.Groups[1].Value).Trim());
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
				links.Add(link);

				match = match.NextMatch();
			}

			#endregion SfsTitleSearch

			return links;
		}
		catch{
			return null;
		}
	}

	public override List<string> GetDownloadLinks(LinkItem title){
		try{
			string html = HttpFetcher.PostPage(title.Url(), "<ul class=\"figures\">[\\s]+([\\d\\D]+)[\\s]+</ul>[\\s]+</div>", Cookies, SiteSettings.Proxy, true, SaveCookies);

			// The page must contain at least one list-item link; otherwise null is returned before
			// any matching.
			if((html == string.Empty)||(!html.Contains("<li><a href"))){
				return null;
			}

			List<string> links = new List<string>();

			string pattern;
			pattern = "<li><a href=\"([^\"]+)\">";
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			Match match = regex.Match(html);

			while(match.Success){
				links.Add(match.Groups[1].Value.Replace("http://www.severseveragency.com/", "http://www.severseveragency.com/").Trim());
				match = match.NextMatch();
			}

			return links;
		}
		catch{
			return null;
		}
	}

	#endregion Public Methods

}
