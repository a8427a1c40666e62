/*
 * Offers static GDI+ helpers for page images: copying or rewriting an image as 24-bit RGB,
 * cropping rows off the bottom of a file, resizing a file in place, and near-white tests for one
 * row or column. The file-based methods load the image, draw it into a new bitmap, dispose the
 * source so the file can be overwritten, then save with the source's original format.
 * ProcessFileInIsolatedFolder copies a file into its own numbered temporary folder, runs an
 * external copier on it without waiting, and copies the result back when that process exits.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

public sealed class ImageTools
{
    /// <summary>
    ///  Copy an image into a 24 bits RGB bitmap
    /// </summary>
    /// <param name="srcImage"></param>
    /// <returns></returns>
    public static Bitmap CopyToRgb24(Bitmap srcImage)
    {
        // Drawing onto a new 24bpp bitmap drops any alpha channel. The caller owns both the source
        // and the returned bitmap and must dispose them.
        Bitmap newImage = new Bitmap(srcImage.Width, srcImage.Height, PixelFormat.Format24bppRgb);
        Graphics gr = Graphics.FromImage(newImage);
        gr.DrawImage(srcImage, new Rectangle(0, 0, srcImage.Width, srcImage.Height), 0, 0, srcImage.Width, srcImage.Height, GraphicsUnit.Pixel);
        gr.Dispose();
        return newImage;
    }

    /// <summary>
    /// Converting an Image file to 24 bits RGB
    /// </summary>
    /// <param name="strFilePath"></param>
    public static void ConvertFileToRgb24(string strFilePath)
    {
        Bitmap srcImage = new Bitmap(strFilePath);
        Bitmap newImage = new Bitmap(srcImage.Width, srcImage.Height, PixelFormat.Format24bppRgb);

        using (Graphics gr = Graphics.FromImage(newImage))
        {
            gr.DrawImage(srcImage, new Rectangle(0, 0, srcImage.Width, srcImage.Height), 0, 0, srcImage.Width, srcImage.Height, GraphicsUnit.Pixel);
        }

        // The format is read before the source is disposed, because the saved file has to keep its
        // original encoding.
        ImageFormat immf = srcImage.RawFormat;

        // The source must be disposed before saving: a Bitmap built from a path keeps that file
        // locked. There is no try/catch, so errors reach the caller.
        srcImage.Dispose();

        newImage.Save(strFilePath, immf);
        newImage.Dispose();
    }

    /// <summary>
    /// Vertical Crop
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <param name="quantityToRemove"></param>
    public static void CropFileBottom(string strFilePath, int quantityToRemove)
    {
        try
        {
            // If the file doesn't load as a Bitmap, the cast yields null and the exception that
            // follows is swallowed.
            Bitmap srcImage = Image.FromFile(strFilePath) as Bitmap;

            // Keeps the top rows. For a 1000-pixel-high image and quantityToRemove 40, the result
            // is 960 pixels high. A value at or above the height makes the new Bitmap throw, and
            // the catch leaves the file unchanged.
            Rectangle r1 = new Rectangle(0, 0, srcImage.Width, srcImage.Height - quantityToRemove);
            Bitmap obj1 = new Bitmap(r1.Width, r1.Height);
            using (Graphics gr = Graphics.FromImage(obj1))
            {
                gr.DrawImage(srcImage, r1, new Rectangle(0, 0, obj1.Width, obj1.Height), GraphicsUnit.Pixel);
            }

            ImageFormat immf = srcImage.RawFormat;

            srcImage.Dispose();

            obj1.Save(strFilePath, immf);
            obj1.Dispose();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Resize Image
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <param name="size"></param>
    public static void ResizeFile(string strFilePath, Rectangle size)
    {
        try
        {
            Bitmap srcImage = Image.FromFile(strFilePath) as Bitmap;

            // The image is stretched to size.Width by size.Height without keeping its aspect
            // ratio; size.X and size.Y are ignored.
            Bitmap obj1 = new Bitmap(size.Width, size.Height);
            Rectangle r1 = new Rectangle(0, 0, size.Width, size.Height);
            using (Graphics gr = Graphics.FromImage(obj1))
            {
                gr.SmoothingMode = SmoothingMode.AntiAlias;
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
                gr.DrawImage(srcImage, r1, new Rectangle(0, 0, srcImage.Width, srcImage.Height), GraphicsUnit.Pixel);
            }

            ImageFormat immf = srcImage.RawFormat;

            srcImage.Dispose();

            obj1.Save(strFilePath, immf);
            obj1.Dispose();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Color Comparison
    /// </summary>
    /// <param name="clr1"></param>
    /// <param name="clr2"></param>
    /// <returns></returns>
    public static bool ColorsSimilar(Color clr1, Color clr2)
    {
        // All three channels must differ by less than 100 and alpha is ignored. Against white,
        // (160, 200, 255) differs by 95, 55 and 0, so it counts as similar; (155, 255, 255)
        // differs by 100 on red, so it doesn't.
        int nbrTolérance = 100;

        if (ValuesWithinTolerance(clr1.R, clr2.R, nbrTolérance) && ValuesWithinTolerance(clr1.G, clr2.G, nbrTolérance) && ValuesWithinTolerance(clr1.B, clr2.B, nbrTolérance))
            return true;

        return false;
    }

    /// <summary>
    /// Int comparison
    /// </summary>
    /// <param name="i1"></param>
    /// <param name="i2"></param>
    /// <param name="i3"></param>
    /// <returns></returns>
    public static bool ValuesWithinTolerance(int i1, int i2, int i3)
    {
        // The comparison is strict, so a difference exactly equal to i3 fails.
        if (Math.Abs(i1 - i2) < i3)
            return true;

        return false;
    }

    /// <summary>
    /// Scan H Line
    /// </summary>
    /// <param name="img"></param>
    /// <param name="Curline"></param>
    /// <returns></returns>
    public static bool IsRowWhite(Bitmap img, int Curline)
    {
        // Returns true for a zero-width image. Curline must be a valid row index, or GetPixel
        // throws.
        for (int cur1 = 0; cur1 < img.Width; cur1++)
        {
            Color clr1 = img.GetPixel(cur1, Curline);

            if (!ColorsSimilar(Color.White, clr1))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Scan V line
    /// </summary>
    /// <param name="img"></param>
    /// <param name="Curline"></param>
    /// <returns></returns>
    public static bool IsColumnWhite(Bitmap img, int Curline)
    {
        // Same test as IsRowWhite down column Curline; it stops at the first pixel that isn't near
        // white.
        for (int cur1 = 0; cur1 < img.Height; cur1++)
        {
            Color clr1 = img.GetPixel(Curline, cur1);

            if (!ColorsSimilar(Color.White, clr1))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Copying a file into its own temporary folder and running the copier on it
    /// </summary>
    /// <param name="strPath"></param>
    public static void ProcessFileInIsolatedFolder(string strPath)
    {
        // Each call gets its own folder under TempFolder, named after the file without its
        // extension plus a counter shared through AppHelpers. For "page.jpg" with the counter at
        // 7, the folder is "page7", and the counter then moves to 8.
        string strTempFolder = Path.Combine(Application.StartupPath, @"TempFolder");
        FileInfo fi1 = new FileInfo(strPath);
        string strTargetDir = Path.Combine(strTempFolder, fi1.Name.Replace(fi1.Extension, string.Empty) + AppHelpers.TempFolderCounter++);
        DirectoryInfo di1 = new DirectoryInfo(strTargetDir);
        di1.Create();
        string strNewFile = Path.Combine(di1.FullName, fi1.Name);
        fi1.CopyTo(strNewFile, true);
        ProcessStartInfo objPSInf = new ProcessStartInfo();
        objPSInf.WindowStyle = ProcessWindowStyle.Hidden;
        objPSInf.FileName = Path.Combine(strTempFolder, @"HWRCopier.exe");
        // The path is wrapped in quotes so that paths containing spaces reach the copier as a
        // single argument.
        objPSInf.Arguments += " \"" + strNewFile + "\"";
        Process objP = new Process();
        // EnableRaisingEvents must be true before Start, or Exited never fires and the result is
        // never copied back.
        objP.EnableRaisingEvents = true;
        objP.StartInfo = objPSInf;
        objP.Exited += delegate(object sender, EventArgs e)
        {
            // This runs when the copier exits, after the method has already returned. If the
            // processed file still exists it overwrites the original, and the whole temporary
            // folder is then deleted.
            FileInfo fi2 = new FileInfo(strNewFile);

            if (fi2.Exists)
            {
                fi2.CopyTo(strPath, true);
            }

            di1.Delete(true);
        };
        objP.Start();
    }
}
