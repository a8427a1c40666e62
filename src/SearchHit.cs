/// <summary>
/// A mutable holder for a URL, a title and a note, read and written through paired getter and
/// setter methods. The Chapter constructor copies only the URL and the title, and neither
/// constructor sets the note, so it stays null until Note(value) is called.
/// </summary>
public sealed class SearchHit
{
    private string note;
    private string url;
    private string title;

    public SearchHit()
    {
        Url(string.Empty);
        Title(string.Empty);
    }

    public SearchHit(Chapter obj)
    {
        Url(obj.Url());
        Title(obj.Title());
    }

    public string Title()
    {
        return title;
    }

    public void Title(string value)
    {
        title = value;
    }

    public string Url()
    {
        return url;
    }

    public void Url(string value)
    {
        url = value;
    }

    public string Note()
    {
        return note;
    }

    public void Note(string value)
    {
        note = value;
    }
}
