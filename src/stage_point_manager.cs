/*
 * Controls one stage marker on an area map. set_point takes a state code and sets the marker's
 * background sprite, number label, three stars, collider and tween. It also records whether the
 * stage is open, for sale or boss-locked. When the marker is touched, call_stage copies this
 * stage's index and those flags into the area's stage manager and opens its stage menu, so
 * set_point must run first for the menu to see current values. my_area and my_stage are assigned
 * by the owning stage_point_total.
 */
using System.Collections.Generic; // list
using System.IO; // 파일 불러오기
using System.Xml; // xml 파일 불러오기
using System.Linq;// sum 함수 이용
using UnityEngine;
using UnityEngine.UI; // ui

/// <summary>
/// 컴포넌트
/// </summary>
public class stage_point_manager : MonoBehaviour
{
    public area_total_manager area_total_manager;
    public nui_tween3_exchanger body_exchanger;
    public nui_tween3_exchanger shiny_exchanger;

    public UIButton my_uibutton;
    public UILabel my_no;
    public BoxCollider body_box;

    /// <summary>
    /// Needs at least three entries, because set_point indexes 0 to 2 directly.
    /// </summary>
    public UISprite[] my_star;
    public Transform my_transform;
    public int my_area;
    public int my_stage;
    /// <summary>
    /// One-shot flag. Only the next set_point call that takes the active branch can show the
    /// "current" sprite, and that call clears the flag.
    /// </summary>
    public bool my_turn;

    public bool boss_stage;

    /// <summary>
    /// Index into the stage manager's boss_need_star array for this boss marker.
    /// </summary>
    public int boss_stage_no;
    // bg 오브젝트 스프라이트만 바꾸려고 만든거

    public UISprite[] my_child_sprite;

    public UILabel boss_lock_txt;
    /// <summary>
    /// Flags that call_stage copies to the stage manager; set_point sets them according to each
    /// state code.
    /// </summary>
    public bool im_open = false;
    public bool boss_lock = false;
    public bool for_sale = false;
    public string boss_lock_data = string.Empty;

    void Awake()
    {
    }

    /// <summary>
    /// Picks the look and flags from order. 444 and 6 show a disabled marker with its number, 999
    /// shows a locked marker without it, and every other value shows the active marker with stars.
    /// The background sprite is looked up from my_transform on each call, so the child
    /// "point_body/bg" must exist.
    /// </summary>
    public void set_point(int order)
    {
        my_child_sprite = new UISprite[1];

        my_child_sprite[0] = my_transform.Find("point_body/bg").gameObject.GetComponent<UISprite>();

        // 0은 비활성 
        // 1,2는 완료
        // 999는 diable이지만 기호가 비어있음
        if (order == 444) // diable하지만 번호가 보임
        {
            if (boss_stage == false)
            {
                my_child_sprite[0].spriteName = "ui_middle_stage_disable";
                my_no.enabled = true;
            }
            else // if( boss_stage == true )
            {
                my_child_sprite[0].spriteName = "ui_middle_bossstage_disable";
                my_no.enabled = true;
            }

            my_star[0].enabled = false;
            my_star[1].enabled = false;
            my_star[2].enabled = false;
            // 버튼들어갔을때 lock상태 판별
            im_open = false;
            for_sale = false;

            // Disabled with no collider, so this marker takes no touches.
            body_box.enabled = false;
            body_exchanger.exchage_01();
        }
        else if (order == 999) // diable이지만 잠금 표시
        {
            if (boss_stage == false)
            {
                my_child_sprite[0].spriteName = "ui_middle_stage_locked";
                my_no.enabled = false;
            }
            else // if( boss_stage == true )
            {
                my_child_sprite[0].spriteName = "ui_middle_bossstage_locked";
                my_no.enabled = false;
            }

            my_star[0].enabled = false;
            my_star[1].enabled = false;
            my_star[2].enabled = false;
            // 버튼들어갔을때 lock상태 판별
            im_open = false;
            // Locked but touchable: call_stage passes for_sale as true for this state.
            for_sale = true;

            body_box.enabled = true;
            body_exchanger.exchage_01();
        }
        
        else if (order == 6) // 비활성 이미지지만 터치 가능
        {
            // Drawn as disabled but touchable, so call_stage passes im_open as false.
            im_open = false;
            for_sale = false;
            boss_lock = false;

            if (boss_stage == false)
            {
                my_child_sprite[0].spriteName = "ui_middle_stage_disable";
                my_no.enabled = true;
            }
            else // if( boss_stage == true )
            {
                my_child_sprite[0].spriteName = "ui_middle_bossstage_disable";
                my_no.enabled = true;
            }

            my_star[0].enabled = false;
            my_star[1].enabled = false;
            my_star[2].enabled = false;

            body_box.enabled = true;

            if (boss_stage == false)
            {
                my_child_sprite[0].color = new Color(1f, 1f, 1f, 1f);
            }
            else // if( boss_stage == true )
            {
                // need_star.xml을 불러오기전 실행되어서 앱을 껐다 키면 실행됨
                if (area_total_manager.area_stage_manager.boss_need_star[boss_stage_no] > area_total_manager.area_stage_manager.my_star)
                {
                    boss_lock = false;
                }
                else
                {
                    boss_lock = false;
                }

                my_child_sprite[0].color = new Color(1f, 1f, 1f, 1f);
            }

            body_exchanger.exchage_01();
        }

        else // 1, 2, 7, 3일때 활성되서 로컬데이터 따라감
        {
            // 스테이지 모드인지 보스 모드인지 구분지음
            if (boss_stage == false) // 중간 스테이지
            {
                // 그림변경
                if (order == 7 || order == 3) // 항상 골드있는 이미지로 끝나야함
                {
                    // Codes 7 and 3 always show gold. Otherwise the "current" sprite needs my_turn
                    // set and a zero entry for this stage in area_data_01; any other case gets the
                    // "cleared" sprite.
                    my_child_sprite[0].spriteName = "ui_middle_stage_gold"; // gold를 띄운 스테이지
                }
                else if (my_turn == true && area_total_manager.area_data_01[my_stage] == 0)
                {
                    my_child_sprite[0].spriteName = "ui_middle_stage_current"; // gold가 없는 차례인 스테이지
                }
                else
                {
                    my_child_sprite[0].spriteName = "ui_middle_stage_cleared"; // 클리어된 스테이지 
                }

                my_no.enabled = true;
            }
            else // if( boss_stage == true ) // 보스 스테이지
            {
                // 그림변경
                if (order == 7 || order == 3) // 항상 골드있는 이미지로 끝나야함
                {
                    my_child_sprite[0].spriteName = "ui_middle_bossstage_gold";
                }
                else if (my_turn == true && area_total_manager.area_data_01[my_stage] == 0)
                {
                    my_child_sprite[0].spriteName = "ui_middle_bossstage_current";
                }
                else
                {
                    my_child_sprite[0].spriteName = "ui_middle_bossstage_cleared";
                }

                my_no.enabled = true;
            }

            // 한번만 차례면 기다림
            if (my_turn == true)
            {
                // Cleared after the sprite is chosen, so a later call with the same code shows
                // "cleared" instead of "current".
                my_turn = false;
            }
            if (boss_stage == true &&// 보스스테이지인데
                area_total_manager.area_stage_manager.boss_need_star[boss_stage_no] > area_total_manager.area_stage_manager.my_star)
            { // need_star.xml을 불러오기전 실행되어서 앱을 껐다 키면 실행됨
              // 0은 안뜸
                if (order == 0)
                {
                    // Stars follow the code: 0 shows none, 1 shows one, 2 shows two, and 3 or
                    // more, including 7, shows all three. A negative code leaves the stars as they
                    // were.
                    my_star[0].enabled = false;
                    my_star[1].enabled = false;
                    my_star[2].enabled = false;
                }
                // 1, 2는 차례대로 on
                else if (order == 1)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = false;
                    my_star[2].enabled = false;
                }
                else if (order == 2)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = true;
                    my_star[2].enabled = false;
                }
                // 3이상이면 3표시
                else if (order >= 3)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = true;
                    my_star[2].enabled = true;
                }
                // 7이면 골드스탬프표시, 미션스탬프는 모두 골드로 표시함
                else if (order == 7)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = true;
                    my_star[2].enabled = true;
                }

                if (boss_stage == false)
                {
                    // 그림변경
                    my_child_sprite[0].color = new Color(1f, 1f, 1f, 1f);
                }
                else // if( boss_stage == true ) // 보스 스테이지
                {
                    my_child_sprite[0].color = new Color(1f, 1f, 1f, 1f);
                }

                // Active marker: shown, touchable and open, with its sale and boss-lock data
                // cleared.
                body_exchanger.exchage_01();
                body_box.enabled = true;

                im_open = true;
                for_sale = false;
                boss_lock = false;
                boss_lock_data = string.Empty;
            }
            else
            {
                // 0은 안뜸
                if (order == 0)
                {
                    my_star[0].enabled = false;
                    my_star[1].enabled = false;
                    my_star[2].enabled = false;
                }
                // 1, 2는 차례대로 on
                else if (order == 1)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = false;
                    my_star[2].enabled = false;
                }
                else if (order == 2)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = true;
                    my_star[2].enabled = false;
                }
                // 3를 받으면 3이 뽑힘
                else if (order >= 3)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = true;
                    my_star[2].enabled = true;
                }
                // 7이면 골드스탬프표시, 미션스탬프는 모두 골드로 표시함
                else if (order == 7)
                {
                    my_star[0].enabled = true;
                    my_star[1].enabled = true;
                    my_star[2].enabled = true;
                }

                if (boss_stage == false)
                {
                    // 그림변경
                    my_child_sprite[0].color = new Color(1f, 1f, 1f, 1f);
                }
                else // if( boss_stage == true ) // 보스 스테이지
                {
                    my_child_sprite[0].color = new Color(1f, 1f, 1f, 1f);
                }

                body_exchanger.exchage_01();
                body_box.enabled = true;

                im_open = true;
                for_sale = false;
                boss_lock = false;
                boss_lock_data = string.Empty;
            }
        }
    }

    /// <summary>
    /// Touch handler that does nothing while the lobby's nui_data_off is true. Otherwise it calls
    /// point_box_order(false) on the stage manager, copies this stage's index and flags, and plays
    /// the shine. It opens the stage menu last, so the menu reads the values just copied.
    /// </summary>
    public void call_stage()
    {
        // 상점 열렸을때는 반응하지 않아야함
        // 레벨이 바뀌고 있을때는 반응하면 안됨
        if (area_total_manager.lobby_total_manager.nui_data_off == false)
        {
            area_total_manager.area_stage_manager.point_box_order(false);

            area_total_manager.area_stage_manager.now_stage = my_stage;
            area_total_manager.area_stage_manager.im_open = im_open;
            area_total_manager.area_stage_manager.boss_lock = boss_lock;
            area_total_manager.area_stage_manager.boss_lock_data = boss_lock_data;
            area_total_manager.area_stage_manager.for_sale = for_sale;

            shiny_exchanger.exchage_01();
            area_total_manager.area_stage_manager.stage_menu_on();
            
        }
    }
}
