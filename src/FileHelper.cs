/*
 * Static file and directory helpers. Every method except EnsureDirectory swallows every exception
 * and gives the caller no error signal: the writers, deleters and copiers just return, and
 * ReadFile returns an empty string. EnsureDirectory reports failure with a message box and a false
 * return.
 */
using System;
using System.IO;

public sealed class FileHelper
{
    public FileHelper()
    {
    }

    public static void WriteFile(String filename, String content)
    {
        try
        {
            // StreamWriter(filename) creates the file or overwrites it. The finally block closes
            // the writer even when Write throws, and the rethrown exception then dies in the empty
            // outer catch.
            TextWriter tw = new StreamWriter(filename);
            try
            {
                tw.Write(content);
            }
            catch
            {
                throw;
            }
            finally
            {
                tw.Close();
            }
        }
        catch
        {
        }
    }

    public static void AppendFile(String filename, String content)
    {
        try
        {
            // AppendText creates the file if it does not exist and otherwise writes after the
            // existing content.
            StreamWriter sw = System.IO.File.AppendText(filename);
            try
            {
                sw.Write(content);
            }
            catch
            {
                throw;
            }
            finally
            {
                sw.Close();
            }
        }
        catch
        {
        }
    }

    public static String ReadFile(String filename)
    {
        // Because content starts empty, a read failure cannot be told apart from an empty file.
        String content = String.Empty;
        try
        {
            TextReader tr = new StreamReader(filename);
            try
            {
                content = tr.ReadToEnd();
            }
            catch
            {
                throw;
            }
            finally
            {
                tr.Close();
            }
        }
        catch
        {
        }
        return content;
    }

    public static Boolean EnsureDirectory(String path)
    {
        try
        {
            DirectoryInfo myDirectory = new DirectoryInfo(path);
            if (myDirectory.Exists)
            {
                return true;
            }
            else
            {
                // Only the last path segment is created. For "C:\data\My Title\" the trailing
                // backslash is trimmed, the parent becomes "C:\data", and the segment becomes "My
                // Title". A path with no backslash uses the current directory as parent and the
                // whole path as the segment.
                String trimmedPath = path.TrimEnd('\\');
                int sep = trimmedPath.LastIndexOf("\\");
                String tmpPath = sep < 0 ? Directory.GetCurrentDirectory() : trimmedPath.Substring(0, sep);
                // Replace removes every occurrence of the parent text in the trimmed path, not
                // only its leading copy.
                String tmpPath2 = sep < 0 ? trimmedPath : trimmedPath.Replace(tmpPath, String.Empty);
                tmpPath2 = tmpPath2.Replace(@"\", String.Empty);
                // The folder name passes through RemoveSymbols, so the folder created can be named
                // differently from the one requested. The method still returns true.
                tmpPath2 = TextExtractor.RemoveSymbols(tmpPath2);
                DirectoryInfo info = new DirectoryInfo(tmpPath);
                info.CreateSubdirectory(tmpPath2);
                return true;
            }
        }
        catch (Exception e)
        {
            System.Windows.Forms.MessageBox.Show(e.Message + StringResolver.GetString(-128700711), StringResolver.GetString(-128700623));
            return false;
        }
    }

    public static void DeleteDirectory(String path)
    {
        try
        {
            DirectoryInfo myDirectory = new DirectoryInfo(path);
            // Delete(true) removes the directory together with all its contents.
            myDirectory.Delete(true);
        }
        catch
        {
        }
    }

    public static void DeleteFile(String filename)
    {
        try
        {
            FileInfo myFile = new FileInfo(filename);
            myFile.Delete();
        }
        catch
        {
        }
    }

    public static void MoveFile(String inFilename, String outFilename)
    {
        try
        {
            FileInfo file = new FileInfo(inFilename);
            if (file.Exists)
            {
                // The copy overwrites the target and runs before the delete. If the copy throws,
                // the source file stays where it is.
                System.IO.File.Copy(inFilename, outFilename, true);
                file.Delete();
            }
        }
        catch
        {
        }
    }

    public static void CopyFile(String inFilename, String outFilename)
    {
        try
        {
            FileInfo file = new FileInfo(inFilename);
            if (file.Exists)
            {
                System.IO.File.Copy(inFilename, outFilename, true);
            }
        }
        catch
        {
        }
    }
}
