/// <summary>
/// States an actor's action can take: idle, moving, attack phases, skills, hurt, stun or death.
/// </summary>
public enum ActionState
{
    idle,
    move,
    move2,
    bmove,
    attackReady,
    attack,
    attack2,
    attackDelay,
    recall,
    teleport,
    bullet360,
    bullet8,
    Bomb,
    Curse,
    straightBeam,
    speedDown,
    speedUp,
    sizeUp,
    recall2,
    reacll3,
    hurt,
	attackSlow,
	stun,
	dead,
	showTime,
}
