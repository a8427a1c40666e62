/// <summary>
/// Holds two flags, one for a bookmark check in progress and one for a site update in progress.
/// Each flag is read through a parameterless overload and set through a same-named overload that
/// takes a bool. No locking is done.
/// </summary>
public sealed class BusyState
{
    private bool bookmarkCheckRunning;
    private bool siteUpdateRunning;

    public bool BookmarkCheckRunning()
    {
        return this.bookmarkCheckRunning;
    }

    public void BookmarkCheckRunning(bool value)
    {
        this.bookmarkCheckRunning = value;
    }

    public bool SiteUpdateRunning()
    {
        return this.siteUpdateRunning;
    }

    public void SiteUpdateRunning(bool value)
    {
        this.siteUpdateRunning = value;
    }
}
