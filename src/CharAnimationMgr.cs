/*
 * Drives scene NPCs tagged "character" through a state machine stored in a dictionary keyed by
 * object name. Each FixedUpdate first advances every enabled character, then may enable one
 * disabled "_back" character and send it walking to eventPosition.x. SetCommand sets the state,
 * sets isAction, stamps the start time for timed states and plays an Animator state.
 * UpdateCharacter then either waits out patternTime or moves along x, and on finishing calls
 * SetCommand with the next state. "cooker_front" loops among idle, spawn, action and move, while
 * other characters move in, act, then exit and are disabled.
 */
using UnityEngine;
using System.Collections.Generic;
/**
 * @brief NPC 캐릭터 애니메이션 관리 스크립트
 */
public class CharAnimationMgr : MonoBehaviour {

    /**
     * @brief 캐릭터들의 상태
     *      SPAWN   : 생성 초기 모션
     *      IDLE    : 대기 상태
     *      MOVE    : 이동
     *      ACTION  : 특수 행동
     *      MEETING : 두 캐릭터가 만나 대화
     *      EXIT    : 퇴장 모션
     */
    public enum ActionPatterns
    {
        SPAWN
        , IDLE
        , MOVE
        , ACTION
        , MEETING
        , EXIT
    }

    /**
     * @brief 케릭터 Class
     */
    public class Character
    {
        public bool enable;           // 생존(생성) 유무
        /// <summary>
        /// True when the character is right of its target and walks toward -x. Start instead sets
        /// it from the sign of world x.
        /// </summary>
        public bool arrow;            // 현재 트랜스폼 좌표가 구역 밖일 때 move 의 방향 체크
        public bool isAction;         // 애니메이션 대기 유
        /// <summary>
        /// Seconds a timed state lasts: it ends once _patternTime + patternTime &lt; Time.time.
        /// Start sets it to 5.
        /// </summary>
        public float patternTime;      // 애니메이션 최소 유지 시간
        /// <summary>
        /// Holds the Time.time at which the current timed state began, not an elapsed time.
        /// </summary>
        public float _patternTime;     // 실제 흐른 시간
        public ActionPatterns actionState;
        public Transform trans;        // 캐릭터 오브젝트의 트랜스폼
        public Animator ani;           // 캐릭터 오브젝트의 애니메이터
        /// <summary>
        /// Parsed from SetCommand's value string for MOVE.
        /// </summary>
        public float targetPosX;       // 목표 지점 x 좌표
        /// <summary>
        /// Set by ACTION from SetCommand's value; the Animator state played is action_1 regardless.
        /// </summary>
        public string animationName;   // 애니메이션 이름
    }

    /// <summary>
    /// Keys are GameObject names. Dictionary.Add throws on a duplicate name, and UpdateSpawn reads
    /// the part after the first '_'.
    /// </summary>
    public Dictionary<string, Character> characters;

    public float minPosX;
    public float maxPosX;

    /// <summary>
    /// Interval between spawn checks. After each check it is redrawn as the base value plus or
    /// minus half of it.
    /// </summary>
    public float spawnTime;
    /// <summary>
    /// Base interval copied from spawnTime in Start, so the random redraws never drift.
    /// </summary>
    float _spawnTime;           // 최초 생성 시간
    /// <summary>
    /// Time.time of the last spawn check. Starting at 0 makes the first check fire once Time.time
    /// passes spawnTime.
    /// </summary>
    float _spawnDeley = 0;      // 누적 시간

    /// <summary>
    /// Only x is used, as the walk target of each newly spawned character.
    /// </summary>
    public Vector3 eventPosition;

    bool frontOrBack = false;
    /// <summary>
    /// X target for EXIT, shared by all characters. A new EXIT command changes where every
    /// character still exiting is heading.
    /// </summary>
    float exitArrow = -2;

    // Use this for initialization
    void Start()
    {
        _spawnTime = spawnTime;

        characters = new Dictionary<string, Character>();
        // Only active tagged objects are found.
        GameObject[] list = GameObject.FindGameObjectsWithTag("character"); // 배치된 캐릭터 오브젝트
        for (int i = 0; i < list.Length;i++ )
        {
            Character character = new Character();
            // Objects right of world x = 0 start with arrow true and unflipped scale; the others
            // are mirrored.
            character.arrow = list[i].transform.position.x > 0 ? true : false;
            character.isAction = false;
            character.enable = false;
            character.patternTime = 5;
            character.actionState = ActionPatterns.MOVE;
            
            if (character.arrow) {
                list[i].transform.localScale = new Vector3(1, 1, 1);
            } else {
                list[i].transform.localScale = new Vector3(-1, 1, 1);
            }

            character.trans = list[i].transform;
            character.ani = list[i].GetComponent<Animator>();

            characters.Add(list[i].name, character);
        }

		// The scene must contain "cooker_front", or the indexer throws KeyNotFoundException. It is
		// the only character enabled here; the others appear only through UpdateSpawn.
		SetCommand("cooker_front", ActionPatterns.IDLE);
		characters["cooker_front"].enable = true;
    }
	
	void FixedUpdate()
    {
        // Existing characters are advanced before spawning, so a character enabled this step
        // starts moving on the next one.
        UpdateCharacter();
        UpdateSpawn();
    }

    /**
     * @brief 캐릭터에 상태 명령을 내린다.
     * @param [string] target 대상 캐릭터 이름
     * @param [ActionPatterns] state 변경할 상태
     * @param [string] value 이동 목표 x 좌표 또는 애니메이션 이름
     */
    public void SetCommand(string target, ActionPatterns state, string value = "default")
    {
        // An unknown target throws KeyNotFoundException.
        characters[target].actionState = state;
        characters[target].isAction = true;

        switch (state)
        {
            case ActionPatterns.SPAWN:
                characters[target]._patternTime = Time.time;
                characters[target].ani.Play("action_3");
                break;
            case ActionPatterns.IDLE:
                characters[target]._patternTime = Time.time;
                characters[target].ani.Play("idle");
                break;
            case ActionPatterns.MOVE:
                // MOVE needs a numeric string. With the default "default", Convert.ToSingle throws
                // FormatException. Callers pass float.ToString(), which parses back under the same
                // culture.
                characters[target].targetPosX = System.Convert.ToSingle(value);

                // The integer Random.Range excludes its max, so this gives 0 or 1: run or walk
                // with equal odds.
                if (Random.Range(0, 2) == 1)
                {
                    characters[target].ani.Play("run");
                }
                else
                {
                    characters[target].ani.Play("walk");
                }
                break;
            case ActionPatterns.ACTION:
                characters[target]._patternTime = Time.time;
                characters[target].animationName = value;
                characters[target].ani.Play("action_1");
                break;
            case ActionPatterns.MEETING:
                // Pairs the target with the first other character in dictionary order and sets
                // both to ACTION. This replaces the MEETING state just set. Changing fields of
                // Character objects does not modify the dictionary, so the enumeration stays
                // valid.
                foreach(KeyValuePair<string, Character> pair in characters)
                {
                    if (!pair.Value.Equals(characters[target]))
                    {
                        SetCommand(target, ActionPatterns.ACTION);
                        SetCommand(pair.Key, ActionPatterns.ACTION);
                        break;
                    }
                }
                break;
            case ActionPatterns.EXIT:

                // Picks the left or right edge as the exit point with equal odds.
                if (Random.Range(0, 2) == 1)
                {
                    exitArrow = minPosX;
                }
                else
                {
                    exitArrow = maxPosX;
                }

                if (Random.Range(0, 2) == 1)
                {
                    characters[target].ani.Play("run");
                }
                else
                {
                    characters[target].ani.Play("walk");
                }
                break;
            // Reached only by values outside the declared enum members.
            default:
                characters[target]._patternTime = Time.time;
                characters[target].ani.Play("idle");
                break;
        }

    }

    // 동적으로 캐릭터 객체 생성
    void UpdateSpawn()
    {
        // Example: with _spawnTime = 10, spawnTime is redrawn between 5 and 15. So the next check
        // comes 5 to 15 seconds after the last one.
        if (spawnTime + _spawnDeley < Time.time)
        {
            // Stops the loop after the first spawn, so at most one character appears per check.
            bool breakCheck = false;
            foreach (KeyValuePair<string, Character> pair in characters)
            {
                if (!breakCheck)
                {
                    if (!pair.Value.enable)
                    {
                        // A key with no '_' makes postFix[1] throw IndexOutOfRangeException. Only
                        // disabled characters whose second name part is "back" are spawned.
                        string[] postFix = pair.Key.Split('_');
                        if (postFix[1] == "back")
                        {
                            pair.Value.enable = true;
                            // The character walks from wherever it was last left toward
                            // eventPosition.x.
                            SetCommand(pair.Key, ActionPatterns.MOVE, eventPosition.x.ToString());
                            breakCheck = true;
                            frontOrBack = !frontOrBack;
                        }

                    }
                    else
                    {
                        frontOrBack = !frontOrBack;
                    }
                }
                
            }
            
            // Rescheduled even when no character was spawned.
            spawnTime = _spawnTime + Random.Range(-(_spawnTime/2), (_spawnTime/2));
            _spawnDeley = Time.time;
        }
    }

    // 캐릭터 상태 갱신
    void UpdateCharacter()
    {
        foreach (KeyValuePair<string, Character> pair in characters)
        {

            // Disabled characters keep their transform but are not updated.
            if (!pair.Value.enable) continue;

            // Each branch clears isAction only just before SetCommand sets it again. Finishing
            // EXIT is the only place it stays false, together with enable.
            if (pair.Value.isAction)
            {
                switch (pair.Value.actionState)
                {
                    case ActionPatterns.SPAWN:

                        // SPAWN and IDLE hold for patternTime, then walk to a random x in
                        // [minPosX, maxPosX].
                        if (pair.Value._patternTime + pair.Value.patternTime < Time.time)
                        {
                            pair.Value.isAction = false;
                            SetCommand(pair.Key, ActionPatterns.MOVE, Random.Range(minPosX,maxPosX).ToString());
                        }

                        break;
                    case ActionPatterns.IDLE:

                        if (pair.Value._patternTime + pair.Value.patternTime < Time.time)
                        {
                            pair.Value.isAction = false;
                            SetCommand(pair.Key, ActionPatterns.MOVE, Random.Range(minPosX, maxPosX).ToString());
                        }

                        break;
                    case ActionPatterns.MOVE:

                        // Recomputed each step from the current position, so facing follows the
                        // target even if it changes mid-walk.
                        pair.Value.arrow = pair.Value.trans.localPosition.x - pair.Value.targetPosX > 0 ? true : false;

                        if (pair.Value.arrow)
                        {
                            pair.Value.trans.localScale = new Vector3(-1, 1, 1);
                            // Walks at 1 unit per second and stops within 0.1 of the target. For
                            // example, from x = 3 to target 0 it walks for about 2.9 s.
                            if (pair.Value.trans.localPosition.x > pair.Value.targetPosX + 0.1f)
                            {
                                pair.Value.trans.localPosition = pair.Value.trans.localPosition + (new Vector3(-1, 0, 0) * Time.deltaTime * 1f);
                            }
                            else
                            {
                                pair.Value.isAction = false;
								// Other characters act once on arrival and then exit.
								// "cooker_front" picks idle, spawn or action with equal odds, and
								// the default case is not reached because Random.Range(0,3) gives
								// 0 to 2.
								if(pair.Key != "cooker_front") {
	                                SetCommand(pair.Key, ActionPatterns.ACTION, "default");
								} else {
									int randNum = Random.Range(0,3);
									switch(randNum)
									{
										case 0: SetCommand(pair.Key, ActionPatterns.IDLE, "default"); break;
										case 1: SetCommand(pair.Key, ActionPatterns.SPAWN, "default"); break;
										case 2: SetCommand(pair.Key, ActionPatterns.ACTION, "default"); break;
										default: SetCommand(pair.Key, ActionPatterns.IDLE, "default"); break;
									}
								}
                            }
                        }
                        else
                        {
                            pair.Value.trans.localScale = new Vector3(1, 1, 1);
                            if (pair.Value.trans.localPosition.x < pair.Value.targetPosX - 0.1f)
                            {
                                pair.Value.trans.localPosition = pair.Value.trans.localPosition + (new Vector3(1, 0, 0) * Time.deltaTime * 1f);
                            }
                            else
                            {
                                pair.Value.isAction = false;
								if(pair.Key != "cooker_front") {
	                                SetCommand(pair.Key, ActionPatterns.ACTION, "default");
								} else {
									int randNum = Random.Range(0,3);
									switch(randNum)
									{
										case 0: SetCommand(pair.Key, ActionPatterns.IDLE, "default"); break;
										case 1: SetCommand(pair.Key, ActionPatterns.SPAWN, "default"); break;
										case 2: SetCommand(pair.Key, ActionPatterns.ACTION, "default"); break;
										default: SetCommand(pair.Key, ActionPatterns.IDLE, "default"); break;
									}
								}
                            }
                        }

                        
                        break;
                    case ActionPatterns.ACTION:

                        // After patternTime, other characters head for the exit and "cooker_front"
                        // walks to a new random x.
                        if (pair.Value._patternTime + pair.Value.patternTime < Time.time)
                        {
                            pair.Value.isAction = false;
							if(pair.Key != "cooker_front") {
	                            SetCommand(pair.Key, ActionPatterns.EXIT, "default");
							} else {
								SetCommand(pair.Key, ActionPatterns.MOVE, Random.Range(minPosX, maxPosX).ToString());
							}
                        }

                        break;
                    case ActionPatterns.MEETING:

                        if (pair.Value._patternTime + pair.Value.patternTime < Time.time)
                        {
                            pair.Value.isAction = false;
                            SetCommand(pair.Key, ActionPatterns.MOVE, Random.Range(minPosX, maxPosX).ToString());
                        }

                        break;
                    case ActionPatterns.EXIT:

                        // Uses the shared exitArrow and stops within 0.5 of it, a wider margin
                        // than MOVE's 0.1.
                        pair.Value.arrow = pair.Value.trans.localPosition.x - exitArrow > 0 ? true : false;
                        if (pair.Value.arrow)
                        {
                            pair.Value.trans.localScale = new Vector3(-1, 1, 1);
                            if (pair.Value.trans.localPosition.x > exitArrow + 0.5f)
                            {
                                pair.Value.trans.localPosition = pair.Value.trans.localPosition + (new Vector3(-1, 0, 0) * Time.deltaTime * 1f);
                            }
                            else
                            {
                                pair.Value.isAction = false;
                                // Only the flag is cleared. The object stays where it stopped
                                // until UpdateSpawn enables it again.
                                pair.Value.enable = false;
                            }
                        }
                        else
                        {
                            pair.Value.trans.localScale = new Vector3(1, 1, 1);
                            if (pair.Value.trans.localPosition.x < exitArrow - 0.5f)
                            {
                                pair.Value.trans.localPosition = pair.Value.trans.localPosition + (new Vector3(1, 0, 0) * Time.deltaTime * 1f);
                            }
                            else
                            {
                                pair.Value.isAction = false;
                                pair.Value.enable = false;
                            }
                        }

                        
                        break;
                    default:

                        // Falls back to walking to a random x after patternTime.
                        if (pair.Value._patternTime + pair.Value.patternTime < Time.time)
                        {
                            SetCommand(pair.Key, ActionPatterns.MOVE, Random.Range(minPosX, maxPosX).ToString());
                            pair.Value.isAction = false;
                        }

                        break;
                }
            }
        }
    }
}
