/*
 * A serializable countdown that stores its deadline on Time.timeSinceLevelLoad, plus a component
 * that sets a boss number on a StageDate.
 */
using UnityEngine;

[System.Serializable]
public class DuTimeCheck
{
    public float timeCount;
    public float timeCheck;

    public void Set_timeCount(float _set)
    {
        timeCount = _set;
    }
    public void Set_timeCheck(float _set)
    {
        timeCheck = _set;
    }

    public void Update_TimeCheck()
    {
        // Sets the deadline timeCount seconds from now; TimeCheck turns true once that deadline
        // has passed.
        timeCheck = Time.timeSinceLevelLoad + timeCount;
    }

    public void Update_TimeCheck(float _ran)
    {
        // Adds jitter within plus or minus _ran; if that makes the delay zero or negative, the
        // plain timeCount is used instead. Example: timeCount 2 with _ran 0.5 gives a delay of 1.5
        // to 2.5 s.
        float random = Random.Range(-_ran, _ran);
        float refineTime = timeCount + random;
        if (refineTime <= 0)
        {
            refineTime = timeCount;
        }
        timeCheck = Time.timeSinceLevelLoad + refineTime;
    }

    public bool TimeCheck()
    {
        if (timeCheck < Time.timeSinceLevelLoad)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}

public class ClassDu : MonoBehaviour
{
    public StageDate tt;

    public void TT()
    {
        tt.bossNum = 1;
    }
}
