/// <summary>
/// Implicit values from 0; order matters if stored as integers.
/// </summary>
public enum HEROSKILL
{
    SCOREBONUS, 		//점수가 올라간다.
    STAMINAPLUS,		//체력 회복
    SHIELD,			//보호막이 생성된다
    RESURRECTION, 	//부활 가능
    STUN,				//스턴을 건다.
    SPEED,			//스피드 향상
    RANDOMITEM,
    TEAMSPEEDUP,
    COMBOPLUS,
    DODGE,
};
