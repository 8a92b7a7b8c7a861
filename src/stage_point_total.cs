/*
 * On Awake, numbers this area's stage markers: each gets my_area, its array index as my_stage, and
 * a one-based label, so index 0 shows "1".
 */
using System.IO; // 파일 불러오기
using System.Text; // UTF 변환
using UnityEngine;
using UnityEngine.UI;

public class stage_point_total : MonoBehaviour
{
    public int my_area;
    public stage_point_manager[] stage_point_manager;

    int i;

    void Awake()
    {
        for( i = 0 ; i < stage_point_manager.Length; i++ )
        {
            stage_point_manager[i].my_area = my_area;
            stage_point_manager[i].my_stage = i;
            stage_point_manager[i].my_no.text = ( i + 1 ).ToString();
        }
    }
}
