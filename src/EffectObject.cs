namespace effect
{
    /// <summary>
    /// An effect model, as handed to EffectDelegate's events.
    /// </summary>
    public class EffectObject
    {
    }
}
