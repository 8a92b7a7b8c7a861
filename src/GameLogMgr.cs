/*
 * Static store for the current stage's log values: twelve touch counters, the player name, stage
 * info, play time, score and stars, failure keys and the area coordinates passed on from area
 * selection. Init resets everything except name, which ClientLog sets on login, so the name
 * survives a reset between stages.
 */
using UnityEngine;
using LitJson;

public static class GameLogMgr
{
    /// <summary>
    /// Twelve counters, all reset to 0 together by Init.
    /// </summary>
    public static int touchCount_1_1;
    public static int touchCount_1_2;
    public static int touchCount_1_3;
    
    public static int touchCount_2_1;
    public static int touchCount_2_2;
    public static int touchCount_2_3;
    
    public static int touchCount_3_1;
    public static int touchCount_3_2;
    public static int touchCount_3_3;
    
    public static int touchCount_4_1;
    public static int touchCount_4_2;
    public static int touchCount_4_3;

    //---------------------------=
    public static string name;
    /// <summary>
    /// Init sets every string field it resets to string.Empty rather than null.
    /// </summary>
    public static string date;

    //스테이지 번호
    public static string stage;
    public static string type;

    //플레이시간
    public static string stage_play_time;

    //점수 / 별갯수
    public static int score;
    public static int star;

    //메인키 / 서브키1 / 서브키2 / 시간 초과 여부
    public static string main;
    public static string sub1;
    public static string sub2;
    public static string fail_type;

    //라이프 제한 초과 횟수중 횟수 / 초과시 실패한 키 저장용
    public static int life_miss_count;
    public static string life_miss_1;
    public static string life_miss_2;
    public static string life_miss_3;
    public static string life_miss_4;
    public static string life_miss_5;

    // 구역 선택 화면에서 xy를 미션매니저로 전달해줌
    public static string AreaXY;

    /// <summary>
    /// Call before recording a new stage; name is left untouched on purpose so the logged-in player
    /// stays attached to later logs.
    /// </summary>
    public static void Init()
    {
        touchCount_1_1 = 0;
        touchCount_1_2 = 0;
        touchCount_1_3 = 0;
        touchCount_2_1 = 0;
        touchCount_2_2 = 0;
        touchCount_2_3 = 0;
        touchCount_3_1 = 0;
        touchCount_3_2 = 0;
        touchCount_3_3 = 0;
        touchCount_4_1 = 0;
        touchCount_4_2 = 0;
        touchCount_4_3 = 0;
        
        date = string.Empty;
        stage = string.Empty;
        type = string.Empty;
        stage_play_time = string.Empty;
        score = 0;
        star = 0;
        main = string.Empty;
        sub1 = string.Empty;
        sub2 = string.Empty;
        fail_type = string.Empty;
        life_miss_count = 0;
        life_miss_1 = string.Empty;
        life_miss_2 = string.Empty;
        life_miss_3 = string.Empty;
        life_miss_4 = string.Empty;
        life_miss_5 = string.Empty;

        AreaXY = string.Empty;
    }


    public static void Save()
    {
    }

    public static void Load()
    {
    }
}
