/*
 * Finds a Chapter by title, either in a list passed in or, for list entry text ending in a site
 * name, by loading that site's store.
 */
using System.Collections.Generic;

public static class ChapterIndex
{
    /// <summary>
    /// Returns the first exact title match, or null.
    /// </summary>
    public static Chapter FindByTitle(List<Chapter> chapters, string title)
    {
        foreach (Chapter chapter in chapters)
        {
            if (chapter.Title() == title)
            {
                return chapter;
            }
        }
        return null;
    }

    /// <summary>
    /// Splits the text at the last separator: the text after it is the site, and the text before it
    /// is the title. The title is then cut at its last "(" and trimmed. Any exception, such as a
    /// missing separator or missing "(", makes this return null.
    /// </summary>
    public static Chapter Find(string listText)
    {
        try
        {
            string separator = StringResolver.GetString(-128709956);
            int index = listText.LastIndexOf(separator);
            string site = listText.Substring(index + separator.Length);
            string title = listText.Substring(0, index);
            title = title.Substring(0, title.LastIndexOf("(")).Trim();
            ConfigStore store = new ConfigStore(StringResolver.GetString(-128710682) + site + StringResolver.GetString(-128710702), site);
            return EntryFactory.TheOneThatFits(store.LoadChapters(), chapter => chapter.Title() == title);
        }
        catch
        {
            return null;
        }
    }
}
