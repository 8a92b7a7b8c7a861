/*
 * Spawns the player prefab and connects it to the scene's managers. Create_Character picks the
 * prefab from the saved CharacterInfo preference, while Set_Character takes it from an argument.
 * Both then name and parent the instance, hand CharacterBase the scene references, register it
 * with StageMG and InputMG, and finally call InitChar on the game system manager.
 */
using UnityEngine;
using Quaredex.Protocols;

public class CharacterMG : MonoBehaviour
{
    public Transform[] CharacterData;
    public Transform characterTrans;
    public CharacterBase characterBase;

    [SerializeField]
    private Transform BGtrans;
    [SerializeField]
    private CameraFallow CameraFallowBase;
    [SerializeField]
    private StageMG StageMg;
    [SerializeField]
    private InputMG InputMg;
    [SerializeField]
    private HeroBulletMG HeroBulletMg;
    public GameSystemMgr gameSystmeMgr;

    public new_ingame_ui InGameUIBase;
    public eff_manager EffMgBase;
    public D3eff_manager D3EffMgBase;
    public cook_controller Cook_controller;


    void Start()
    {
    }

    void Send_ScriptInfo()
    {
        characterBase.Get_ScriptInfo(BGtrans, CameraFallowBase, HeroBulletMg, InGameUIBase, EffMgBase, Cook_controller, D3EffMgBase);
    }
    void Send_PlayerInfo()
    {
        StageMg.Get_PlayerInfo(characterTrans, characterBase);
        InputMg.Update_PlayerInfo(characterBase);
    }

    public void Create_Character()
    {
        // Saved values 1, 2 and 3 select prefabs 0, 1 and 2. Any other value, including 0 when the
        // key is absent, uses the first prefab, so CharacterData needs three entries for values 2
        // and 3 to work.
        switch (PlayerPrefs.GetInt("CharacterInfo"))
        {
            case 1:
                characterTrans = Instantiate(CharacterData[0]) as Transform;
                break;
            case 2:
                characterTrans = Instantiate(CharacterData[1]) as Transform;
                break;
            case 3:
                characterTrans = Instantiate(CharacterData[2]) as Transform;
                break;
            default:
                characterTrans = Instantiate(CharacterData[0]) as Transform;
                break;
        }

        characterTrans.name = "Player";
        characterBase = characterTrans.GetComponent<CharacterBase>();
        // GameObject.Find must locate an active object named playerObj; if it returns null,
        // reading .transform throws.
        characterTrans.parent = GameObject.Find("playerObj").transform;
        characterTrans.localPosition = new Vector3(0f, 0f, -0.8f);
        // Script references are passed in before the stage and input managers receive the player,
        // and InitChar runs last, after all wiring is done.
        Send_ScriptInfo();
        Send_PlayerInfo();
        gameSystmeMgr.InitChar();
    }
    public void Update_PlayerState()
    {
        characterBase.Update_State(ActionState.idle);
    }



    /// <summary>
    /// Same setup as Create_Character, except the choice comes from number instead of PlayerPrefs.
    /// </summary>
    public void Set_Character(int number)
    {
        switch (number)
        {
            case 1:
                characterTrans = Instantiate(CharacterData[0]) as Transform;
                break;
            case 2:
                characterTrans = Instantiate(CharacterData[1]) as Transform;
                break;
            case 3:
                characterTrans = Instantiate(CharacterData[2]) as Transform;
                break;
            default:
                characterTrans = Instantiate(CharacterData[0]) as Transform;
                break;
        }

        characterTrans.name = "Player";
        characterBase = characterTrans.GetComponent<CharacterBase>();
        characterTrans.parent = GameObject.Find("playerObj").transform;
        characterTrans.localPosition = new Vector3(0f, 0f, -0.8f);
        Send_ScriptInfo();
        Send_PlayerInfo();
        gameSystmeMgr.InitChar();
    }

}
