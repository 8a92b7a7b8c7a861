/// <summary>
/// Values follow declaration order from 0.
/// </summary>
public enum SkillPattern
{
    move,
    attackRush,
    recallBomb,
    teleport,
    bullet360,
    bullet8,
    Bomb,
    straightBeam,
    speedUp,
    sizeUp,
    recallSasin,
    reacllEnemy,
	attackSlow,
	showtime,
	Non = move, null_pattern = move,	// Mold_Base's and Boss_GreenPig's names for move, the no-skill pattern
}
