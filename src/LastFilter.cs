/*
 * Finds a saved filter profile by name and stores a name in the config.
 */
using System.Web;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using PdfSharp.Pdf.Filters;
using ICSharpCode.SharpZipLib.Checksum;

public sealed class LastFilter
{
	public LastFilter()
	{
	}

	/// <summary>
	/// Returns the first profile whose Name() equals the argument exactly (case-sensitive), or null
	/// when none matches.
	/// </summary>
	public static ListFilter LoadLastFilter(string name)
	{
		foreach (ListFilter filter in AppDefaults.FilterProfiles.LoadProfiles())
		{
			if (filter.Name() == name)
			{
				return filter;
			}
		}
		return null;
	}

	public static void SaveLastFilter(string name)
	{
		// Writes the name under the "DownloadsClicked" config key.
		AppDefaults.Config.SetValue("DownloadsClicked", name);
	}
}
