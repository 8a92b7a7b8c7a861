/// <summary>
/// Messages the game over popup shows (new_ingame_ui, order "game_over" "data").
/// </summary>
public static class GlobalTextData
{
	//	MCD: the mission to catch monsters was not met.
	public static string OverMessageFailedMCD = "Mission failed!\nYou didn't catch enough monsters.";
	//	MBM: the mission to catch bombs was not met.
	public static string OverMessageFailedMBM = "Mission failed!\nYou didn't catch enough bombs.";
	//	DEAD: the hero lost every heart.
	public static string OverMessageFailedDEAD = "Oh no! You ran out of hearts.";
}
