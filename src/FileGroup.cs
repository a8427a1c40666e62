/*
 * Joins a page's image tiles top to bottom into one JPEG in the folder, then deletes the tiles.
 * FileGroup holds the page's FileEntry list, and callers fill it through GetFiles before calling
 * Create. FileEntry pairs a short name with a full path.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

/// <summary>
/// The tiles of one page (files sharing a name prefix), joined top to bottom into one image.
/// </summary>
public sealed class FileGroup
{
    private string folder;
    private string name;
    /// <summary>
    /// List order is the top-to-bottom order of the tiles in the joined page.
    /// </summary>
    private List<FileEntry> files = new List<FileEntry>();

    public FileGroup(string folder, string name)
    {
        this.folder = folder;
        this.name = name;
    }

    public List<FileEntry> GetFiles()
    {
        return this.files;
    }

    /// <summary>
    /// The canvas is as wide as the widest tile and as tall as all tiles stacked. For example,
    /// tiles of 800x1200 and 760x900 give an 800x2100 page, and the narrower tile is drawn at the
    /// left edge. With no files, the canvas is 0x0 and Bitmap construction throws.
    /// </summary>
    public void Create()
    {
        List<Bitmap> tiles = new List<Bitmap>();
        int width = 0;
        int height = 0;
        foreach (FileEntry file in this.files)
        {
            Bitmap tile = new Bitmap(file.GetFullName());
            tiles.Add(tile);
            width = System.Math.Max(width, tile.Width);
            height += tile.Height;
        }
        using (Bitmap page = new Bitmap(width, height))
        {
            using (Graphics graphics = Graphics.FromImage(page))
            {
                int top = 0;
                foreach (Bitmap tile in tiles)
                {
                    graphics.DrawImage(tile, 0, top, tile.Width, tile.Height);
                    top += tile.Height;
                    // Disposing each tile after drawing releases the file handle that GDI+ keeps
                    // open for a Bitmap loaded from a file. The deletes below depend on that
                    // release.
                    tile.Dispose();
                }
            }
            // The output name is the first three characters of the first tile's name plus ".jpg".
            // A name shorter than three characters makes Substring throw.
            page.Save(Path.Combine(this.folder, this.files[0].GetName().Substring(0, 3) + ".jpg"), ImageFormat.Jpeg);
        }
        // Tiles are deleted only after the page is saved, so an exception in an earlier step
        // leaves them on disk.
        foreach (FileEntry file in this.files)
        {
            File.Delete(file.GetFullName());
        }
    }
}

public sealed class FileEntry
{
    private string name;
    private string fullName;

    public FileEntry(string name, string fullName)
    {
        this.name = name;
        this.fullName = fullName;
    }

    public string GetName()
    {
        return this.name;
    }

    public string GetFullName()
    {
        return this.fullName;
    }
}
