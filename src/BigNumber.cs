using System.Numerics;

/// <summary>
/// A whole number of any size, for damage and hit points. The arithmetic members change the number
/// in place. Des divides rounding half up unless told otherwise.
/// </summary>
[SLua.CustomLuaClass]
public class BigNumber
{
    private BigInteger value;

    public static BigNumber New(string digits)
    {
        BigNumber n = new BigNumber();
        n.SetValue(digits);
        return n;
    }

    public static BigNumber Copy(BigNumber other)
    {
        BigNumber n = new BigNumber();
        n.value = other.value;
        return n;
    }

    /// <summary>
    /// Multiplies by a whole number given as digits.
    /// </summary>
    public void Mut(string multiplier)
    {
        value *= BigInteger.Parse(multiplier);
    }

    public void Add(BigNumber other)
    {
        value += other.value;
    }

    /// <summary>
    /// Takes other away: the monsters' hit points lose the hurt this way.
    /// </summary>
    public void Sub(BigNumber other)
    {
        value -= other.value;
    }

    /// <summary>
    /// Divides by divisor as whole numbers; with roundHalfUp a remainder of half the divisor or more
    /// rounds the quotient away from zero, otherwise the quotient is cut toward zero.
    /// </summary>
    public void Des(BigNumber divisor, bool roundHalfUp = true)
    {
        BigInteger remainder;
        BigInteger quotient = BigInteger.DivRem(value, divisor.value, out remainder);
        if (roundHalfUp && BigInteger.Abs(remainder) * 2 >= BigInteger.Abs(divisor.value))
            quotient += value.Sign * divisor.value.Sign;
        value = quotient;
    }

    /// <summary>
    /// -1, 0 or 1 as this number is below, equal to or above other.
    /// </summary>
    public int Compare(BigNumber other)
    {
        return value.CompareTo(other.value);
    }

    public void SetValue(BigNumber other)
    {
        value = other.value;
    }

    public void SetValue(string digits)
    {
        value = BigInteger.Parse(digits);
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
