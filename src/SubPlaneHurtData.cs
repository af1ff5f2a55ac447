/// <summary>
/// Cached damage of a sub plane: the fixed-point multiplier (in ten-thousandths), the base attack
/// it was computed from and the result.
/// </summary>
public struct SubPlaneHurtData
{
    public long A;
    public BigNumber bigBase;
    public BigNumber bigResult;
}
