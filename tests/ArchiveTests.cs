/*
 * Checks the finishing step that turns a chapter folder of PNG pages into a zip and into a PDF.
 * The constructor writes three blank PNGs of widths 30, 10 and 20 under the names 003, 001 and 002
 * into a new temporary folder, and Dispose deletes all of it. The zip test compares every entry
 * byte for byte with its file on disk. The PDF test uses each page's width-to-height ratio to tell
 * which image it came from, and so checks that pages follow name order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

// The finishing step of a download: the chapter folder becomes <folder>.zip/.cbz or <folder>.pdf.
public class ArchiveTests : IDisposable
{
	/// <summary>
	/// The GUID in "N" form gives each test instance its own root, because xUnit builds a new
	/// instance for every test.
	/// </summary>
	private readonly string root = Path.Combine(Path.GetTempPath(), "archive_" + Guid.NewGuid().ToString("N"));
	private readonly string folder;

	public ArchiveTests()
	{
		folder = Path.Combine(root, "Chapter 1");
		Directory.CreateDirectory(folder);
		// Written out of order; the widths tell the pages apart.
		int[] widths = { 30, 10, 20 };
		string[] names = { "003.png", "001.png", "002.png" };
		for (int i = 0; i < names.Length; i++)
		{
			using (Bitmap bitmap = new Bitmap(widths[i], 40))
			{
				bitmap.Save(Path.Combine(folder, names[i]), ImageFormat.Png);
			}
		}
	}

	public void Dispose()
	{
		// The delete is recursive, so it also removes the .cbz or .pdf that the test writes beside
		// the folder.
		Directory.Delete(root, true);
	}

	[Fact]
	public void ZipOfTheChapterFolderHoldsEveryImageWhole()
	{
		// The archive is written outside the folder it packs, so it cannot end up as an entry in
		// itself, and a count of three means no extra entries.
		ZipHelper.ZipDirectory(folder, folder + ".cbz");

		using (ZipFile zip = new ZipFile(folder + ".cbz"))
		{
			Assert.Equal(3, zip.Count);
			foreach (string name in new[] { "001.png", "002.png", "003.png" })
			{
				ZipEntry entry = zip.GetEntry(name);
				Assert.NotNull(entry);
				using (MemoryStream copy = new MemoryStream())
				{
					zip.GetInputStream(entry).CopyTo(copy);
					Assert.Equal(File.ReadAllBytes(Path.Combine(folder, name)), copy.ToArray());
				}
			}
		}
	}

	[Fact]
	public void PdfOfTheChapterFolderHasOnePagePerImageInNameOrder()
	{
		PdfUtil.CompileFolder(folder, folder + ".pdf");

		PdfDocument pdf = PdfReader.Open(folder + ".pdf", PdfDocumentOpenMode.Import);
		Assert.Equal(3, pdf.PageCount);
		for (int i = 0; i < 3; i++)
		{
			// Each page takes its image's shape: width/height = (i+1)*10/40.
			Assert.Equal((i + 1) * 0.25, pdf.Pages[i].Width.Point / pdf.Pages[i].Height.Point, 3);
		}
	}
}
