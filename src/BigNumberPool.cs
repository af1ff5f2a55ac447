/// <summary>
/// Hands out BigNumbers. A short-lived number (temp true) comes from a small ring that is reused in
/// turn, so it is only good until a few more temporaries are taken; a kept one is new.
/// </summary>
public static class BigNumberPool
{
    private static BigNumber[] temps = new BigNumber[16];
    private static int nextTemp;

    public static BigNumber New(bool temp, string digits)
    {
        BigNumber n = Take(temp);
        n.SetValue(digits);
        return n;
    }

    public static BigNumber Copy(bool temp, BigNumber other)
    {
        BigNumber n = Take(temp);
        n.SetValue(other);
        return n;
    }

    private static BigNumber Take(bool temp)
    {
        if (!temp)
            return new BigNumber();
        nextTemp = (nextTemp + 1) % temps.Length;
        if (temps[nextTemp] == null)
            temps[nextTemp] = new BigNumber();
        return temps[nextTemp];
    }
}
