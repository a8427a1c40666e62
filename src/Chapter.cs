using System.Collections.Generic;

/// <summary>
/// Mutable record for one title as read from a site or from ConfigStore. It holds the URL, title,
/// alternative names, author, artist, genres, summary, status, cover URL, a list of chapter links
/// and a chapter count. Each value has a parameterless getter and a same-named one-argument setter.
/// Strings start empty and the list starts empty, so a new instance returns null only after a
/// setter stores null.
/// </summary>
public sealed class Chapter
{
    /// <summary>
    /// ConfigStore uses this value as the record key, so two instances with the same url overwrite
    /// each other when saved.
    /// </summary>
    private string url = string.Empty;
    private string title = string.Empty;
    private string alternativeNames = string.Empty;
    private string author = string.Empty;
    private string artist = string.Empty;
    private string genres = string.Empty;
    private string summary = string.Empty;
    private string status = string.Empty;
    private string coverUrl = string.Empty;
    private List<LinkItem> chapters = new List<LinkItem>();
    /// <summary>
    /// Kept as text. It is saved and loaded unchanged, and nothing here parses it as a number.
    /// </summary>
    private string chapterCount = string.Empty;

    public Chapter()
    {
    }

    public string Url()
    {
        return this.url;
    }

    public void Url(string value)
    {
        this.url = value;
    }

    public string Title()
    {
        return this.title;
    }

    public void Title(string value)
    {
        this.title = value;
    }

    public string AlternativeNames()
    {
        return this.alternativeNames;
    }

    public void AlternativeNames(string value)
    {
        this.alternativeNames = value;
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

    public string Genres()
    {
        return this.genres;
    }

    public void Genres(string value)
    {
        this.genres = value;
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

    public string CoverUrl()
    {
        return this.coverUrl;
    }

    public void CoverUrl(string value)
    {
        this.coverUrl = value;
    }

    public List<LinkItem> Chapters()
    {
        return this.chapters;
    }

    /// <summary>
    /// Keeps a reference to the caller's list, not a copy, so later changes made through either
    /// reference are seen by both.
    /// </summary>
    public void Chapters(List<LinkItem> value)
    {
        this.chapters = value;
    }

    public string ChapterCount()
    {
        return this.chapterCount;
    }

    public void ChapterCount(string value)
    {
        this.chapterCount = value;
    }
}
