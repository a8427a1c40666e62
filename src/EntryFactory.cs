using System.Collections.Generic;

public static class EntryFactory
{
    public static PostSummary FindEntry(List<PostSummary> entries, string text, string site)
    {
        foreach (PostSummary entry in entries)
        {
            SiteScraper3 scraper = AppHelpers.FindScraper(entry.Url());
            if (scraper != null && scraper.SiteName.ToUpper() == site.ToUpper() && string.Format(StringResolver.GetString(-128702736), entry.Title(), entry.Replies()) == text)
            {
                return entry;
            }
        }
        return null;
    }

    public static PostSummary FindEntry(List<PostSummary> entries, string text)
    {
        foreach (PostSummary entry in entries)
        {
            SiteScraper3 scraper = AppHelpers.FindScraper(entry.Url());
            if (scraper != null && string.Format(StringResolver.GetString(-128710058), entry.Title(), entry.Replies(), scraper.SiteName) == text)
            {
                return entry;
            }
        }
        return null;
    }
}
