/// <summary>
/// Three named speed levels: slow, middle and fast.
/// </summary>
public enum BurningSpeedType 
{
    slow, middle, fast
};
