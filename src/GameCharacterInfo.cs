/// <summary>
/// Plain data holder for one character, with no methods: a hold state, identity strings, numeric
/// part and speed values, per-language text fields and hero-skill arrays.
/// </summary>
public class GameCharacterInfo
{
	public enum HOLDSTATE
	{
		LOCK,
		LINEUP,
		HAVE,
		HOLD
	}

	/// <summary>
	/// Every new instance starts in LOCK until this field is set.
	/// </summary>
	public HOLDSTATE state = HOLDSTATE.LOCK;

	public string name;
	public string grade;
	public string area;
	public string nickName;

	public int lineUpNumber = 0;

	public int head =0;
	public int face =0;
	public int hand = 0;
	public int leg = 0;
	public int body =0;
	public int pants = 0;
	public float speed = 0;
	public int dotcount = 0;

	public string info;
	public string status;
	public string required;

	//<<언어별
	public string nickName_kr;
	public string nickName_en;
	public string nickName_jp;
	public string nickName_cs;
	public string nickName_ct;

	public string info_kr;
	public string info_en;
	public string info_jp;
	public string info_cs;
	public string info_ct;

	public string status_kr;
	public string status_en;
	public string status_jp;
	public string status_cs;
	public string status_ct;

	public string required_kr;
	public string required_en;
	public string required_jp;
	public string required_cs;
	public string required_ct;
	//>>

	//<<히어로 스킬관련
	public HEROSKILL[] hero_skills;
	public string[] hero_skills_value;
	public HEROSKILLCONDITION[] hero_skill_conditions;
	public string[] hero_skill_conditions_value;
	//>>
}
