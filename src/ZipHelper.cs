/*
 * Builds and extracts zip archives with SharpZipLib. ZipFiles stores a flat list of files under
 * their bare names. ZipDirectory writes a whole tree through ZipDirectoryEntries, which recurses
 * into subfolders and names each entry relative to the starting folder. UnzipArchive writes
 * entries under an output folder and skips any entry that IsInsideFolder places outside it.
 * ZipDirectory and UnzipArchive return the elapsed milliseconds as formatted text.
 */
using System;
using System.Collections.Generic;

internal sealed class ZipHelper
{
    public ZipHelper()
    {
    }

    /// <summary>
    /// Creates a zip archive
    /// </summary>
    public static void ZipFiles(List<String> fileList, String outPathname)
    {
        using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream fileOutputStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(outPathname)))
        {

        // In SharpZipLib, level 9 is the highest compression on its 0 to 9 scale.
        fileOutputStream.SetLevel(9);

        foreach (String fileString in fileList)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileString);
            // Entries are named by file name alone. Two files with the same name in different
            // folders therefore give duplicate entry names.
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(fileInfo.Name);
            using (System.IO.FileStream fs = System.IO.File.OpenRead(fileString))
            {

            // Each file is read fully into memory. Convert.ToInt32 throws OverflowException for
            // files larger than int.MaxValue bytes.
            byte[] buffer = new byte[Convert.ToInt32(fs.Length)];
            fs.Read(buffer, 0, (int)fs.Length);

            entry.DateTime = fileInfo.LastWriteTime;
            // Date and size are set before PutNextEntry writes the entry header.
            entry.Size = fs.Length;
            fs.Close();
            fileOutputStream.PutNextEntry(entry);
            fileOutputStream.Write(buffer, 0, buffer.Length);
            }
        }
        // Finish writes the archive's central directory, and a zip file is not readable without
        // it.
        fileOutputStream.Finish();
        fileOutputStream.Close();
        }
    }

    /// <summary>
    /// Creates a zip archive
    /// </summary>
    public static String ZipDirectory(String inPathname, String outPathname)
    {
        DateTime startTime = DateTime.Now;

        ICSharpCode.SharpZipLib.Zip.ZipOutputStream fileOutputStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(outPathname));
        using (fileOutputStream)
        {

        ZipDirectoryEntries(inPathname, inPathname, ref fileOutputStream);

        fileOutputStream.Finish();
        fileOutputStream.Flush();
        fileOutputStream.Close();
        }

        DateTime endTime = DateTime.Now;
        TimeSpan duration = endTime - startTime;

        // Times are formatted in the current culture's grouping. 1234.5 ms becomes "1,235" in a
        // comma-grouping culture, and 0 ms becomes an empty string because every "#" digit is
        // optional.
        return duration.TotalMilliseconds.ToString("#,###") + StringResolver.GetString(-128700638);
    }

    /// <summary>
    /// Recurse down a directory
    /// </summary>
    public static void ZipDirectoryEntries(String inPathname, String basePath, ref ICSharpCode.SharpZipLib.Zip.ZipOutputStream fileOutputStream)
    {
        String[] filenames = System.IO.Directory.GetFiles(inPathname);

        foreach (String filename in filenames)
        {
            fileOutputStream.SetLevel(9);

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
            // Files in the base folder get their bare name. For a subfolder, base "C:\in" and
            // folder "C:\in\sub" give "\sub", then "sub" after TrimStart, then "sub/b.txt".
            if (inPathname == basePath)
            {
                entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(inPathname.Remove(0, basePath.Length) + fileInfo.Name);
            }
            else
            {
                entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(inPathname.Remove(0, basePath.Length).TrimStart(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + "/" + fileInfo.Name);
            }

            using (System.IO.FileStream fs = System.IO.File.OpenRead(filename))
            {

            byte[] buffer = new byte[Convert.ToInt32(fs.Length)];
            fs.Read(buffer, 0, (int)fs.Length);

            entry.DateTime = fileInfo.LastWriteTime;
            entry.Size = fs.Length;
            fs.Close();
            fileOutputStream.PutNextEntry(entry);
            fileOutputStream.Write(buffer, 0, buffer.Length);
            buffer = null;
            }
        }

        // Files are written before subfolders, depth first. An empty folder adds no entry of its
        // own.
        String[] directories = System.IO.Directory.GetDirectories(inPathname);
        foreach (String directory in directories)
        {
            ZipDirectoryEntries(directory, basePath, ref fileOutputStream);
        }
    }

    /// <summary>
    /// Extracts a zip file
    /// </summary>
    public static String UnzipArchive(String inPathname, String outPathname)
    {
        DateTime startTime = DateTime.Now;

        using (ICSharpCode.SharpZipLib.Zip.ZipInputStream inputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(inPathname)))
        {

        ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry;
        while ((zipEntry = inputStream.GetNextEntry()) != null)
        {
            // Path.Combine returns the entry name unchanged when that name is rooted. The check
            // that follows rejects such names, as well as names that climb out through "..", and
            // skips them without notice.
            String filePathname = System.IO.Path.Combine(outPathname, zipEntry.Name);
            if (!IsInsideFolder(outPathname, filePathname))
            {
                continue;
            }
            if (zipEntry.IsDirectory)
            {
                // Directory entries only create the folder, and no data is read for them.
                System.IO.Directory.CreateDirectory(filePathname);
                continue;
            }
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePathname);
            if (!System.IO.Directory.Exists(fileInfo.DirectoryName))
            {
                System.IO.Directory.CreateDirectory(fileInfo.DirectoryName);
            }
            using (System.IO.FileStream fileOutputStream = System.IO.File.Create(filePathname))
            {

            // A negative size means the size is unknown. CopyTo then writes the rest of the entry,
            // size becomes 0, and the zero-length buffer makes the first Read below return 0, so
            // the loop ends at once. For a known size, such as 5000, a 5000-byte buffer is filled
            // repeatedly until Read returns 0.
            long size = zipEntry.Size;
            if (size < 0)
            {
                inputStream.CopyTo(fileOutputStream);
                size = 0;
            }
            byte[] data = new byte[size];
            while (true)
            {
                size = inputStream.Read(data, 0, data.Length);
                if (size > 0)
                {
                    fileOutputStream.Write(data, 0, (int)size);
                }
                else
                {
                    break;
                }
            }
            fileOutputStream.Close();
            }
        }
        }

        DateTime endTime = DateTime.Now;
        TimeSpan duration = endTime - startTime;

        return duration.TotalMilliseconds.ToString("#,###") + StringResolver.GetString(-128700638);
    }

    private static Boolean IsInsideFolder(String basePath, String filePathname)
    {
        // An empty base path is treated as the current directory.
        String baseFull = System.IO.Path.GetFullPath(String.IsNullOrEmpty(basePath) ? "." : basePath);
        if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            // The trailing separator keeps base "C:\out" from accepting "C:\out2\a". The
            // comparison ignores case: "sub\a" resolves to "C:\out\sub\a" and passes, while "..\x"
            // resolves to "C:\x" and fails.
            baseFull += System.IO.Path.DirectorySeparatorChar;
        }
        String fullPath = System.IO.Path.GetFullPath(filePathname);
        return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
    }
}
