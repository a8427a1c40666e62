/// <summary>
/// Holds a post's URL, title, reply count and author as strings, each read and written through a
/// same-named method pair; an instance starts blank or copies values from a Chapter.
/// </summary>
public sealed class PostSummary
{
    private string url;
    private string replies;
    private string title;
    private string author;
    public PostSummary()
    {
        // Neither constructor sets Author, so it stays null until Author(value) is called.
        this.Replies(StringResolver.GetString(-128689988));
        this.Url(string.Empty);
        this.Title(string.Empty);
    }

    public PostSummary(Chapter chapter)
    {
        this.Url(chapter.Url());
        this.Title(chapter.Title());
        // Replies takes the chapter's ChapterCount string unchanged.
        this.Replies(chapter.ChapterCount());
    }

    public string Author()
    {
        return this.author;
    }

    public void Author(string value)
    {
        this.author = value;
    }

    public string Title()
    {
        return this.title;
    }

    public void Title(string value)
    {
        this.title = value;
    }

    public string Replies()
    {
        return this.replies;
    }

    public void Replies(string value)
    {
        this.replies = value;
    }

    public string Url()
    {
        return this.url;
    }

    public void Url(string value)
    {
        this.url = value;
    }
}
