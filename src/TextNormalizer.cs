/*
 * Passes text through TextExtractor.RemoveSymbols, then StripNonAscii only while
 * SiteSettings.IsNormalizeText is on.
 */
using System.Windows.Forms;

public sealed class TextNormalizer
{
    public static string NormalizeText(string value)
    {
        value = TextExtractor.RemoveSymbols(value);
        if (SiteSettings.IsNormalizeText) value = TextExtractor.StripNonAscii(value);
        return value;
    }
}
