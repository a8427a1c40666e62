using System.Web;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using PdfSharp.Pdf.Filters;
using ICSharpCode.SharpZipLib.Checksums;

public sealed class EmptyPlaceholder
{
	public EmptyPlaceholder()
	{
	}
}
