/*
 * Builds a catalogue of entries for one site and fills in each entry on demand, going through the
 * overrides of SiteScraper3. GetItems walks a fixed list of section keys and reads each section's
 * page count, then collects Chapter entries from every listing page through AppendChapters.
 * FillDetails downloads one entry's page and sets its status, cover and link list, taking the
 * links from NormalizeUrl. GetDownloadLinks turns one link's page into image URLs: it picks a
 * server from the number at the end of the link URL, and when the image list needs it, decodes
 * that list with DecodeSubstitution first. Every request goes through DownloadPageEncoded with the
 * pageEncoding field and the SaveCookies flag set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class AltSiteScraper : SiteScraper3
{
	/// <summary>
	/// BaseUrl reads the same resolved string that AppendChapters puts in front of each entry path,
	/// and ReferrerUrl reads the same one that DecodeSubstitution checks, so changing either here
	/// without changing the other splits them apart.
	/// </summary>
	public AltSiteScraper()
	{
		this.SiteName = StringResolver.GetString(-128693903);
		this.ReferrerUrl = StringResolver.GetString(-128677464);
		this.BaseUrl = StringResolver.GetString(-128677474);
		this.SaveCookies = true;
		this.FollowRedirects = true;
	}

	public override List<Chapter> GetItems()
	{
		List<Chapter> items = new List<Chapter>();
		try
		{
			// There are 27 section keys, and each one is formatted into a listing URL below. The
			// sections are fetched in this order, so entries are appended section by section.
			string[] sections = new string[]
			{
				StringResolver.GetString(-128688041),
				StringResolver.GetString(-128686302),
				StringResolver.GetString(-128686294),
				StringResolver.GetString(-128686318),
				StringResolver.GetString(-128686310),
				StringResolver.GetString(-128686334),
				StringResolver.GetString(-128686326),
				StringResolver.GetString(-128686222),
				StringResolver.GetString(-128686214),
				StringResolver.GetString(-128686238),
				StringResolver.GetString(-128686230),
				StringResolver.GetString(-128686254),
				StringResolver.GetString(-128686246),
				StringResolver.GetString(-128686270),
				StringResolver.GetString(-128686262),
				StringResolver.GetString(-128686158),
				StringResolver.GetString(-128686150),
				StringResolver.GetString(-128686174),
				StringResolver.GetString(-128686166),
				StringResolver.GetString(-128686190),
				StringResolver.GetString(-128686182),
				StringResolver.GetString(-128686206),
				StringResolver.GetString(-128686198),
				StringResolver.GetString(-128686094),
				StringResolver.GetString(-128686086),
				StringResolver.GetString(-128686110),
				StringResolver.GetString(-128686102)
			};
			foreach (string section in sections)
			{
				string page = HttpFetcher.DownloadPageEncoded(string.Format(StringResolver.GetString(-128677385), section), null, SiteSettings.Proxy, false, this.SaveCookies, this.pageEncoding);
				// An empty first page in any section ends the whole run with null and drops the
				// entries already gathered. Empty later pages are only skipped, as the check
				// inside the inner loop shows.
				if (page == string.Empty)
				{
					ErrorLog.ShowMessage(StringResolver.GetString(-128687888) + this.SiteName + StringResolver.GetString(-128687891));
					return null;
				}
				string pageCountText = TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128677410)).Trim();
				// A missing or unreadable count parses to 0, so the loop does not run and only the
				// first page is used. With a count of 3, pages 2 and 3 are fetched.
				int pageCount = NumberParser.ParseInt(pageCountText, 0);
				this.AppendChapters(page, ref items);
				for (int i = 2; i <= pageCount; i++)
				{
					string nextPage = HttpFetcher.DownloadPageEncoded(string.Format(StringResolver.GetString(-128677319), section, i.ToString()), null, SiteSettings.Proxy, false, this.SaveCookies, this.pageEncoding);
					if (nextPage != string.Empty)
					{
						this.AppendChapters(nextPage, ref items);
					}
				}
			}
			return items;
		}
		catch
		{
			// Any exception during listing or parsing is reported once and ends in the null below,
			// never a partial list.
			ErrorLog.ShowMessage(StringResolver.GetString(-128687782) + this.SiteName + StringResolver.GetString(-128687793));
		}
		return null;
	}

	/// <summary>
	/// Each regex match adds one Chapter. Group 1 is a path joined to the base prefix and group 2
	/// is the title, and both are trimmed and then HTML-decoded. The list is filled in place, so
	/// entries pile up across calls.
	/// </summary>
	private void AppendChapters(string page, ref List<Chapter> items)
	{
		string pattern = StringResolver.GetString(-128677365);
		Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
		for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
		{
			Chapter item = new Chapter();
			item.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128677474) + match.Groups[1].Value.Trim()));
			item.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
			items.Add(item);
		}
	}

	public override Chapter FillDetails(Chapter item, bool showErrors)
	{
		string page = HttpFetcher.DownloadPageEncoded(item.Url(), null, SiteSettings.Proxy, true, this.SaveCookies, this.pageEncoding);
		string message = string.Empty;
		// An empty download is logged quietly or shown to the user depending on showErrors, then
		// null is returned.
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
		// A page holding this marker returns the item with its title cleared rather than null, so
		// callers can tell this case apart from a failed download by the empty title.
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
			item.Status(HttpUtility.HtmlDecode(TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128677199))).Trim());
			// Status always ends as one of two fixed strings: the first one only when the
			// extracted text equals the compared value exactly, and the second one for anything
			// else, including empty text.
			if (item.Status() == StringResolver.GetString(-128677244))
			{
				item.Status(StringResolver.GetString(-128687156));
			}
			else
			{
				item.Status(StringResolver.GetString(-128687042));
			}
			item.CoverUrl(TextExtractor.MatchFirstGroup(page, StringResolver.GetString(-128677133)));
			item.Chapters(this.NormalizeUrl(page));
			// If NormalizeUrl returns null, reading Count throws, and the catch below turns that
			// into a reported failure and null.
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
	/// Works like AppendChapters but builds LinkItems with a different URL prefix. Any exception
	/// gives null instead of a partial list.
	/// </summary>
	public override List<LinkItem> NormalizeUrl(string page)
	{
		try
		{
			List<LinkItem> links = new List<LinkItem>();
			string pattern = StringResolver.GetString(-128677184);
			Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
			for (Match match = regex.Match(page); match.Success; match = match.NextMatch())
			{
				LinkItem link = new LinkItem();
				link.Url(HttpUtility.HtmlDecode(StringResolver.GetString(-128677118) + match.Groups[1].Value.Trim()));
				link.Title(HttpUtility.HtmlDecode(match.Groups[2].Value.Trim()));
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
			string page = HttpFetcher.DownloadPageEncoded(link.Url(), null, SiteSettings.Proxy, false, this.SaveCookies, this.pageEncoding);
			// The page must contain this marker, and the image list is later taken from between
			// two other markers.
			if (page == string.Empty || !page.Contains(StringResolver.GetString(-128677021)))
			{
				return null;
			}
			// The text from three characters after the found token to the end of the URL is parsed
			// as a 1-based server number. For example, a number of 4 selects servers[3]. A value
			// of 0 passes the check but becomes -1, and a value above 14 is out of range. Either
			// one throws at the lookup and ends in null.
			int start = link.Url().IndexOf(StringResolver.GetString(-128677029)) + 3;
			int length = link.Url().Length - start;
			int serverIndex = NumberParser.ParseInt(link.Url().Substring(start, length), -1);
			if (serverIndex < 0)
			{
				return null;
			}
			serverIndex--;
			string[] servers = new string[]
			{
				StringResolver.GetString(-128677055),
				StringResolver.GetString(-128676952),
				StringResolver.GetString(-128676877),
				StringResolver.GetString(-128676902),
				StringResolver.GetString(-128676803),
				StringResolver.GetString(-128676857),
				StringResolver.GetString(-128676759),
				StringResolver.GetString(-128676685),
				StringResolver.GetString(-128676710),
				StringResolver.GetString(-128676611),
				StringResolver.GetString(-128676668),
				StringResolver.GetString(-128676561),
				StringResolver.GetString(-128676495),
				StringResolver.GetString(-128676517)
			};
			string imageList = TextExtractor.ExtractBetween(page, StringResolver.GetString(-128676446), StringResolver.GetString(-128676456));
			// When the list lacks this string, it is treated as encoded and decoded with the fixed
			// key.
			if (!imageList.Contains(StringResolver.GetString(-128688033)))
			{
				imageList = AltSiteScraper.DecodeSubstitution(imageList, StringResolver.GetString(-128676479));
			}
			// The list is split on '|', and each piece is appended to the chosen server prefix in
			// page order.
			string[] files = imageList.Split(new char[]
			{
				'|'
			});
			List<string> urls = new List<string>();
			foreach (string file in files)
			{
				urls.Add(servers[serverIndex] + file);
			}
			return urls;
		}
		catch
		{
		}
		return null;
	}

	/// <summary>
	/// Decodes only when the referrer string contains one of the '|'-separated entries of the host
	/// list, and returns an empty string otherwise. Every character of the key but the last is a
	/// digit symbol whose position is the digit it stands for, and the last character is the
	/// separator. For example, with the key "abcdefghij-", the text "gf-gg" becomes "65-66" and
	/// then "AB". Pieces that fail to parse become character 0.
	/// </summary>
	public static string DecodeSubstitution(string encoded, string key)
	{
		string allowedHosts = StringResolver.GetString(-128676361);
		string referrer = StringResolver.GetString(-128677464);
		bool allowed = false;
		int i;
		for (i = 0; i < allowedHosts.Split(new char[]
		{
			'|'
		}).Length; i++)
		{
			if (referrer.IndexOf(allowedHosts.Split(new char[]
			{
				'|'
			})[i]) > -1)
			{
				allowed = true;
				break;
			}
		}
		if (!allowed)
		{
			return string.Empty;
		}
		string digits = key.Substring(0, key.Length - 1);
		string separator = key.Substring(key.Length - 1);
		for (i = 0; i < digits.Length; i++)
		{
			// The symbols are replaced one after another, from position 0 upward. A key with more
			// than 10 symbols would swap in two-digit strings.
			encoded = encoded.Replace(digits.Substring(i, 1), i.ToString());
		}
		string[] codes = encoded.Split(new string[]
		{
			separator
		}, StringSplitOptions.RemoveEmptyEntries);
		encoded = string.Empty;
		for (i = 0; i < codes.Length; i++)
		{
			encoded += Convert.ToChar(NumberParser.ParseInt(codes[i], 0));
		}
		return encoded;
	}

	/// <summary>
	/// This initializer runs before the constructor body. An encoding name unknown to
	/// Encoding.GetEncoding would make construction throw.
	/// </summary>
	private Encoding pageEncoding = Encoding.GetEncoding(StringResolver.GetString(-128679175));
}
