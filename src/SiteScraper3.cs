/*
 * Base type for site scrapers. It holds per-site settings and a shared cookie container that
 * subclasses fill in their constructors, and declares the four abstract operations. The URL and
 * genre builders return an empty string by default. It also keeps a list of ChapterFetcher
 * listeners, which NotifyStarted pauses and NotifyStopped resumes.
 */
using System.Collections.Generic;
using System.Net;
using System.Web;

public abstract class SiteScraper3 //Parser
{
	public bool SaveCookies = false;
	public bool FollowRedirects = false;
	public bool IsActive = false;

	public string SiteName = string.Empty;
	public string BaseUrl = string.Empty;
	public string ReferrerUrl = string.Empty;

	public CookieContainer Cookies = new CookieContainer();
	public LogCallback LogHandler = null;

	public List<ChapterFetcher> Listeners = new List<ChapterFetcher>();
	public void NotifyStarted()
	{
		// Both notify methods lock the Listeners list itself, so code that adds or removes
		// listeners must lock the same object, or enumeration can fail while the list changes.
		lock(Listeners)
		{
			foreach(ChapterFetcher listener in Listeners)
				listener.Pause();
		}
	}
	public void NotifyStopped()
	{
		lock(Listeners)
		{
			foreach(ChapterFetcher listener in Listeners)
				listener.Resume();
		}
	}

	public delegate void LogCallback(string message);

	public abstract List<Chapter> GetItems();
	public abstract Chapter FillDetails(Chapter mangaInfo, bool showErrors);
	public abstract List<string> GetDownloadLinks(LinkItem chapter);
	public abstract List<LinkItem> NormalizeUrl(string html);

	public virtual string BuildListUrl(string value)
	{
		return string.Empty;
	}

	public virtual string BuildSearchUrl(string value)
	{
		return string.Empty;
	}

	public virtual string BuildPageUrl(string value)
	{
		return string.Empty;
	}

	public virtual string BuildImageUrl(string value)
	{
		return string.Empty;
	}

	public virtual string GetGenres(string page)
	{
		return string.Empty;
	}
}
