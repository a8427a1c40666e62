/*
 * Searches links for the first exact (case-sensitive) title match, returning null if there is
 * none. Also renders the list's count as text.
 */
using System.Collections.Generic;
using System.Web;

public sealed class LinkLookup
{
	public LinkLookup()
	{
	}

	public static LinkItem FindByTitle(List<LinkItem> links, string title)
	{
		foreach (LinkItem link in links)
		{
			if (link.Title() == title)
			{
				return link;
			}
		}
		return null;
	}

	public static string CountText(List<LinkItem> links)
	{
		return links.Count.ToString();
	}
}
