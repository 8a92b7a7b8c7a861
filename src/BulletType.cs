/// <summary>
/// Names three kinds of bullet: wispB, normal and big.
/// </summary>
public enum BulletType
{
    wispB,
    normal,
    big
};
