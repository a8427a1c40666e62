using System.Collections.Generic;
using System.Web;

public sealed class LegacyPlaceholder
{
	public LegacyPlaceholder()
	{
	}

	public static LinkItem Resolve(List<LinkItem> links, string title)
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

	public static string Resolve(List<LinkItem> links)
	{
		return links.Count.ToString();
	}
}
