/*
 * Checks that GetString, lacking a resource, returns the id's uppercase hex text, distinct per id.
 */
using Xunit;

public class StringResolverTests
{
    [Fact]
    public void WithoutItsResourceEachIdGivesItsOwnHexPlaceholder()
    {
        Assert.Equal((-128699043).ToString("X"), StringResolver.GetString(-128699043));
        Assert.NotEqual(StringResolver.GetString(-128689988), StringResolver.GetString(-128688041));
    }
}
