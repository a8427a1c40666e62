using System.Windows.Forms;

public sealed class TextNormalizer
{
    public static string NormalizeText(string value)
    {
        value = TextExtractor.akk(value);
        if (SiteSettings.IsNormalizeText) value = TextExtractor.akl(value);
        return value;
    }
}
