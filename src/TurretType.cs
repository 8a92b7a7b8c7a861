/// <summary>
/// Turret facing, one of four directions: up, down, right, left.
/// </summary>
public enum TurretType
{
    up,
    down,
    right,
    left
}
