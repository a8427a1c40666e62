using System;
using System.Collections.Generic;

public static class EntryFactory
{
    public static PostSummary FindEntry(List<PostSummary> entries, string text, string site)
    {
        return TheOneThatFits(entries, entry => entry.Author() != string.Empty && entry.Author().ToUpper() == site.ToUpper() && string.Format(StringResolver.GetString(-128702736), entry.Title(), entry.Replies()) == text);
    }

    public static PostSummary FindEntry(List<PostSummary> entries, string text)
    {
        return TheOneThatFits(entries, entry => entry.Author() != string.Empty && string.Format(StringResolver.GetString(-128710058), entry.Title(), entry.Replies(), entry.Author()) == text);
    }

    // A shown text stands for the one entry it alone fits; when it fits several, it stands for none.
    public static T TheOneThatFits<T>(List<T> entries, Predicate<T> fits)
    {
        List<T> found = entries.FindAll(fits);
        return found.Count == 1 ? found[0] : default(T);
    }
}
