/*
 * Checks DMSCoordinate's text and equality. Seconds are rounded, so -33.8688 gives 52.128 minutes
 * and 8 seconds, and 10.5 equals 10.50001, while -0.5 keeps its minus sign with zero degrees.
 */
using RulerLevelCompass.Classes;

public class DMSCoordinateTests
{
    [Fact]
    public void TextAndEqualityOfRoundedParts()
    {
        Assert.Equal("10°30'0\"", new DMSCoordinate(10.5).ToString());
        Assert.Equal("-33°52'8\"", new DMSCoordinate(-33.8688).ToString());
        Assert.Equal(new DMSCoordinate(10.5), new DMSCoordinate(10.50001));
        Assert.NotEqual(new DMSCoordinate(10.5), new DMSCoordinate(10.51));
    }

    [Fact]
    public void SignStaysBetweenMinusOneAndZero()
    {
        Assert.Equal("-0°30'0\"", new DMSCoordinate(-0.5).ToString());
        Assert.NotEqual(new DMSCoordinate(-0.5), new DMSCoordinate(0.5));
    }
}
