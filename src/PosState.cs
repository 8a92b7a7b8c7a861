/// <summary>
/// Vertical position state: normal, up, down, or falling.
/// </summary>
public enum PosState
{
    normal,
    up,
    Down,
    falling,
};
