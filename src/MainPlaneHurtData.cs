/// <summary>
/// Cached damage of the main plane for one bullet kind: the fixed-point factors (in ten-thousandths)
/// it was computed from, and the numbers involved.
/// </summary>
public struct MainPlaneHurtData
{
    public long A;
    public long B;
    public long C;
    public BigNumber bigResult;
    public BigNumber bigBase;
    public BigNumber bigWingman;
}
