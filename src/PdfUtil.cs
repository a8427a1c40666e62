/*
 * Builds a PDF with one page per file in the folder, in path-sorted order.
 */
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

public static class PdfUtil
{
    public static void CompileFolder(string folder, string pdfPath)
    {
        // Every file is read as an image, so a non-image file in the folder makes XImage.FromFile
        // throw and the PDF is not saved.
        string[] files = Directory.GetFiles(folder);
        Array.Sort(files);
        PdfDocument document = new PdfDocument();
        foreach (string file in files)
        {
            XImage image = XImage.FromFile(file);
            PdfPage page = document.AddPage();
            // Each page takes the image's size in points, so the image fills it exactly at 0,0.
            page.Width = image.PointWidth;
            page.Height = image.PointHeight;
            using (XGraphics graphics = XGraphics.FromPdfPage(page))
            {
                graphics.DrawImage(image, 0, 0, page.Width, page.Height);
            }
            image.Dispose();
        }
        document.Save(pdfPath);
        document.Close();
    }
}
