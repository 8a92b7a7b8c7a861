/// <summary>
/// Three trap kinds: spike, door and beam.
/// </summary>
public enum TrapType
{
    spike,
    door,
    beam
};
