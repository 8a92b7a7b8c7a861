/// <summary>
/// One identifier per enemy kind, including a portal and a bomb.
/// </summary>
public enum EnemyType 
{
    mon_a, mon_a0, mon_b, mon_b0, mon_c, mon_d, portal, crab,
	circle01, circle02, circle03, circle04, burningeye,typhoon, sawtooth, mold, bomb
};
