/// <summary>
/// Sawtooth_Base's headings as clock hours: it mixes them with the literals 12, 3, 6 and 9, and
/// Set_moveDirect(12) means top. (Kept apart from DIR.cs, whose name differs only in case.)
/// </summary>
public enum dir
{
	top = 12,
	right = 3,
	bottom = 6,
	left = 9,
};
