/*
 * Holds one link's URL, title and two lists of image strings, using paired accessor methods.
 */
using System.Collections.Generic;

public sealed class LinkItem
{
    private string url = string.Empty;
    private string title = string.Empty;
    /// <summary>
    /// Has no initial value, so get_imagelocation returns null until it is set, unlike
    /// imageFileName, which starts empty.
    /// </summary>
    private List<string> imagelocation;
    private List<string> imageFileName = new List<string>();

    public LinkItem()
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

    public List<string> get_imagelocation()
    {
        return this.imagelocation;
    }

    /// <summary>
    /// Stores the given list reference itself, so later changes the caller makes to that list show
    /// through here.
    /// </summary>
    public void set_imagelocation(List<string> value)
    {
        this.imagelocation = value;
    }

    public List<string> get_imageFileName()
    {
        return this.imageFileName;
    }

    public void set_imageFileName(List<string> value)
    {
        this.imageFileName = value;
    }
}
