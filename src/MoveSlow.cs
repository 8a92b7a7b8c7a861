/// <summary>
/// Three slow-down levels whose values equal 5, 10 and 15.
/// </summary>
public enum MoveSlow
{
    cho5 = 5,
    cho10 = 10,
    cho15 = 15
};
