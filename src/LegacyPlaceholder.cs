using System.Web;

public sealed class LegacyPlaceholder
{
	public LegacyPlaceholder()
	{
	}
}
