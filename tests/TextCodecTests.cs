/*
 * Checks that EncodeText changes the text and that DecodeText restores it exactly.
 */
using Xunit;

public class TextCodecTests
{
    [Fact]
    public void DecodeTextReversesEncodeText()
    {
        string encoded = TextCodec.EncodeText("2030-01-01_x?machine");
        Assert.NotEqual("2030-01-01_x?machine", encoded);
        Assert.Equal("2030-01-01_x?machine", TextCodec.DecodeText(encoded));
    }
}
