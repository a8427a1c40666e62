using Xunit;

// The extraction rules the scrapers and the download job rest on (patterns given in plain text;
// the helpers whose pattern is a hidden string, such as RemoveTags, are left out).
public class TextExtractorTests
{
	private const string Page = "<h1>Title</h1><select id=\"pages\"><option>1</option></select><img src=\"a.jpg\"><img SRC=\"b.jpg\">";

	[Theory]
	[InlineData("<h1>", "</h1>", "Title")]
	[InlineData("<img src=\"", "\"", "a.jpg")]
	[InlineData("<h2>", "</h2>", "")]
	[InlineData("<h1>", "</h2>", "")]
	public void ExtractBetweenTakesTheTextAfterTheFirstStartUpToTheNextEnd(string start, string end, string expected)
	{
		Assert.Equal(expected, TextExtractor.ExtractBetween(Page, start, end));
	}

	[Fact]
	public void MatchFirstGroupGivesGroupOneOfTheFirstMatchIgnoringCase()
	{
		Assert.Equal("a.jpg", TextExtractor.MatchFirstGroup(Page, "<IMG src=\"(.*?)\""));
		Assert.Equal("b.jpg", TextExtractor.MatchFirstGroup(Page, "src=\"(b.*?)\""));
		Assert.Equal(string.Empty, TextExtractor.MatchFirstGroup(Page, "<video src=\"(.*?)\""));
	}

	[Theory]
	[InlineData("Chapter 12", true)]
	[InlineData("Oneshot", true)]
	[InlineData("Vol 2 Chapter 12", false)]
	[InlineData("Chapter 12.5", false)]
	public void HasSingleNumberRunTellsTitlesWithOneNumberFromOthers(string title, bool expected)
	{
		Assert.Equal(expected, TextExtractor.HasSingleNumberRun(title));
	}

	[Fact]
	public void IndexOfValueFindsTheLineExactlyOrIgnoringCase()
	{
		string[] lines = { "version", "Notice", "end" };
		Assert.Equal(1, TextExtractor.IndexOfValue(lines, "Notice", true));
		Assert.Equal(-1, TextExtractor.IndexOfValue(lines, "notice", true));
		Assert.Equal(1, TextExtractor.IndexOfValue(lines, "notice", false));
		Assert.Equal(-1, TextExtractor.IndexOfValue(lines, "missing", false));
	}

	[Theory]
	[InlineData("12", 12)]
	[InlineData("", -99)]
	public void ParseIntGivesTheFallbackForAnythingButANumber(string text, int expected)
	{
		// Page counts are read as ParseInt(ExtractBetween(...), 0); TextExtractor tells digits by the -99 fallback.
		Assert.Equal(expected, NumberParser.ParseInt(text, -99));
	}
}
