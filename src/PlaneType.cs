/// <summary>
/// A plane's race. Slot 0 is the shared slot of every bonus array: MainPlane calls it Normal,
/// SubPlane calls it None. Ammunition arrays have no shared slot and are indexed by value - 1.
/// </summary>
public enum PlaneType
{
    Normal = 0,
    None = 0,
    Zerg = 1,
    Protoss = 2,
    Terran = 3,
}

/// <summary>
/// What a plane is doing: only a Fighting plane patrols and fires.
/// </summary>
public enum PlaneState
{
    Fighting,
    GoAway,
    Shuttle,
}

/// <summary>
/// How a plane's bullets fly: straight at where the target was, or turning after it.
/// </summary>
public enum BulletType
{
    Line,
    Follow,
}

public enum BuffType
{
    /// <summary>
    /// Chance to dodge a shot, from 0 to 1.
    /// </summary>
    Guard,
}
