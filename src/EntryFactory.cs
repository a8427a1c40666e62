using System.Collections.Generic;

public static class EntryFactory
{
    // A shown text stands for the one entry it alone fits; when it fits several, it stands for none.
    public static PostSummary FindEntry(List<PostSummary> entries, string text, string site)
    {
        PostSummary found = null;
        foreach (PostSummary entry in entries)
        {
            if (entry.Author() != string.Empty && entry.Author().ToUpper() == site.ToUpper() && string.Format(StringResolver.GetString(-128702736), entry.Title(), entry.Replies()) == text)
            {
                if (found != null)
                {
                    return null;
                }
                found = entry;
            }
        }
        return found;
    }

    public static PostSummary FindEntry(List<PostSummary> entries, string text)
    {
        PostSummary found = null;
        foreach (PostSummary entry in entries)
        {
            if (entry.Author() != string.Empty && string.Format(StringResolver.GetString(-128710058), entry.Title(), entry.Replies(), entry.Author()) == text)
            {
                if (found != null)
                {
                    return null;
                }
                found = entry;
            }
        }
        return found;
    }
}
