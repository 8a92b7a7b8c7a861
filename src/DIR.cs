/// <summary>
/// Probe directions of Boss_StrawberryPig, compared with the indices Get_MoveCheckDirect returns:
/// 0 is down-right and they go round counter-clockwise, as in Boss_Tree's probe switch.
/// </summary>
public enum DIR
{
	downRight = 0,
	right = 1,
	upRight = 2,
	up = 3,
	upLeft = 4,
	left = 5,
	downLeft = 6,
	down = 7,
};
