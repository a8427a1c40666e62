/*
 * Holds one named filter profile: text fields, a match mode, genre lists to include and exclude,
 * and three flags. Each setting has a parameterless method that reads it and, except for the genre
 * lists, a one-argument overload with the same name that writes it. LastFilter.LoadLastFilter
 * finds a saved profile by comparing Name() values.
 */
using System.Collections.Generic;

public enum MatchMode
{
    ContainsAll,
    ContainsAny
}

public sealed class ListFilter
{
    /// <summary>
    /// New profiles start with the shared default name; the text fields start empty rather than
    /// null.
    /// </summary>
    private string name = Constants.DefaultProfileName;
    private string title = string.Empty;
    private string author = string.Empty;
    private string artist = string.Empty;
    private string summary = string.Empty;
    private string status = string.Empty;
    /// <summary>
    /// ContainsAll is the default.
    /// </summary>
    private MatchMode mode = MatchMode.ContainsAll;
    /// <summary>
    /// There are no setters for the genre lists. Callers change them by editing the list that
    /// IncludedGenres or ExcludedGenres returns, and that list is this object's own field.
    /// </summary>
    private List<string> includedGenres = new List<string>();
    private List<string> excludedGenres = new List<string>();
    /// <summary>
    /// The three flags default to false.
    /// </summary>
    private bool bookmarkedOnly;
    private bool newChaptersOnly;
    private bool allSites;

    public ListFilter()
    {
    }

    public string Name()
    {
        return this.name;
    }

    public void Name(string value)
    {
        this.name = value;
    }

    public string Title()
    {
        return this.title;
    }

    public void Title(string value)
    {
        this.title = value;
    }

    public string Author()
    {
        return this.author;
    }

    public void Author(string value)
    {
        this.author = value;
    }

    public string Artist()
    {
        return this.artist;
    }

    public void Artist(string value)
    {
        this.artist = value;
    }

    public string Summary()
    {
        return this.summary;
    }

    public void Summary(string value)
    {
        this.summary = value;
    }

    public string Status()
    {
        return this.status;
    }

    public void Status(string value)
    {
        this.status = value;
    }

    public MatchMode Mode()
    {
        return this.mode;
    }

    public void Mode(MatchMode value)
    {
        this.mode = value;
    }

    public List<string> IncludedGenres()
    {
        return this.includedGenres;
    }

    public List<string> ExcludedGenres()
    {
        return this.excludedGenres;
    }

    public bool BookmarkedOnly()
    {
        return this.bookmarkedOnly;
    }

    public void BookmarkedOnly(bool value)
    {
        this.bookmarkedOnly = value;
    }

    public bool NewChaptersOnly()
    {
        return this.newChaptersOnly;
    }

    public void NewChaptersOnly(bool value)
    {
        this.newChaptersOnly = value;
    }

    public bool AllSites()
    {
        return this.allSites;
    }

    public void AllSites(bool value)
    {
        this.allSites = value;
    }
}
