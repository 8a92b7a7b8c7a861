/// <summary>
/// The eight headings of an enemy (EnemyBase.myDirection). Nothing casts it to int, so the order
/// only matters for values set in the Inspector.
/// </summary>
public enum moveDirection
{
	up, upright, right, downright, down, downleft, left, upleft
};
