using System.Collections.Generic;

public static class EntryFactory
{
    public static PostSummary FindEntry(List<PostSummary> entries, string text, string site)
    {
        foreach (PostSummary entry in entries)
        {
            if (entry.Author() != string.Empty && entry.Author().ToUpper() == site.ToUpper() && string.Format(StringResolver.GetString(-128702736), entry.Title(), entry.Replies()) == text)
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
            if (entry.Author() != string.Empty && string.Format(StringResolver.GetString(-128710058), entry.Title(), entry.Replies(), entry.Author()) == text)
            {
                return entry;
            }
        }
        return null;
    }
}
