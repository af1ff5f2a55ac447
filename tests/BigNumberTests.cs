/*
 * Checks BigNumber division rounding and arithmetic past 64 bits.
 */
using Xunit;

public class BigNumberTests
{
    [Theory]
    [InlineData("2499", false, "2")]
    [InlineData("2499", true, "2")]
    [InlineData("2500", true, "3")]
    [InlineData("-2500", true, "-3")]
    public void DivisionCutsOrRoundsHalfUp(string value, bool round, string expected)
    {
        BigNumber n = BigNumber.New(value);
        n.Des(BigNumber.New("1000"), round);
        Assert.Equal(expected, n.ToString());
    }

    [Fact]
    public void ArithmeticWorksPastSixtyFourBits()
    {
        // Twenty nines times 10^8, plus 1, then divided back by 10^8 leaves the original.
        BigNumber n = BigNumber.New("99999999999999999999");
        n.Mut("100000000");
        n.Add(BigNumber.New("1"));
        Assert.Equal("9999999999999999999900000001", n.ToString());
        n.Des(BigNumber.New("100000000"));
        Assert.Equal(0, n.Compare(BigNumber.New("99999999999999999999")));
        Assert.Equal(-1, BigNumber.New("5").Compare(n));
        Assert.Equal(1, n.Compare(BigNumber.New("5")));
    }
}
