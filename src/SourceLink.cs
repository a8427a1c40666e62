/// <summary>
/// Holds one string, set through the constructor or SetLink and returned unchanged by GetLink.
/// </summary>
public sealed class SourceLink
{
    private string link;

    public SourceLink(string initializing_Error)
    {
        this.SetLink(initializing_Error);
    }

    public string GetLink() => 
        this.link;

    public void SetLink(string initializing_Error)
    {
        this.link = initializing_Error;
    }
}
