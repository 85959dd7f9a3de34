/*
 * Tracks classroom atmosphere as a number plus a ClassAtmosphereStat state and shows both on a
 * sliding temperature bar. Changes add to ClassAtmosphereValue, and
 * NewDeterminCurrentClassAtmosphere turns each ±25 into one state step and notifies the class
 * event panel. UpdateDisplay maps the value onto the bar between MaxLeft and MaxRight and animates
 * the bar's left edge there. CurrentAtmosphere is static, so every instance shares one state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassAtmosphere : MonoBehaviour
{
    [HideInInspector]
    public int ClassAtmosphereValue;

    int time;
    public float MaxLeft;
    public float MaxRight;
    /// <summary>
    /// Change per time unit, recomputed by DetermineAtmosphereDeclane as the sum of each student's
    /// Get氛围衰减().
    /// </summary>
    public int AtmosphereDeclane;
    public float Speed;
    public static ClassAtmosphereStat CurrentAtmosphere;
    public Text CurrentAtmosphereText;
    public Text 氛围值;
    public Transform 温度条;
    public Text 氛围描述Text;

    public Text AtmosphereDeclaneText;

    public void AtmosphereDeclaneByTime(int Time)
    {
        time += Time;
    }

    public void CLassAtmosphereChange(int Value)
    {
        ClassAtmosphereValue += Value;
    }

    public void CLassAtmosphereChangeByTime(int TimeCount)
    {
        // Example: AtmosphereDeclane 3 and TimeCount 2 add 6 to the value.
        ClassAtmosphereValue += AtmosphereDeclane * TimeCount;
    }

    public void ReSetClassAtmosphere()
    {
        ClassAtmosphereValue = 0;
        ReSetCurrentClassAtmosphere();
    }

    /// <summary>
    /// Resets only the state to 平静 and recomputes the decline; ClassAtmosphereValue is kept.
    /// </summary>
    public void ReSetCurrentClassAtmosphere()
    {
        CurrentAtmosphere = ClassAtmosphereStat.平静;
        DetermineAtmosphereDeclane();
        UpdateDisplay();
        CurrentAtmosphereText.text = "课堂氛围:" + CurrentAtmosphere.ToString();
        氛围描述Text.text = "氛围效果，当学生获得知识时，获得知识量额外" + ((int)CurrentAtmosphere).ToString();
    }

    void DetermineAtmosphereDeclane()
    {
        int total = 0;
        foreach (StudentInfo StudentInfo in GameManager.Instance.StudentList)
        {
            total += StudentInfo.Get氛围衰减();
        }
        AtmosphereDeclane = total;
    }

    /// <summary>
    /// Each call steps at most one state and keeps the remainder: a value of 30 becomes the next
    /// state with 5. A value of 60 needs several calls. The state stays within 煎熬..求知.
    /// </summary>
    public void NewDeterminCurrentClassAtmosphere()
    {
        if (ClassAtmosphereValue >= 25)
        {
            CurrentAtmosphere = (ClassAtmosphereStat)Mathf.Clamp((int)CurrentAtmosphere + 1, -3, 3);
            ClassAtmosphereValue -= 25;
            CardSystem.Instantce.ClassEventPanel.氛围提升();
        }

        if (ClassAtmosphereValue <= -25)
        {
            CurrentAtmosphere = (ClassAtmosphereStat)Mathf.Clamp((int)CurrentAtmosphere - 1, -3, 3);
            ClassAtmosphereValue += 25;
            CardSystem.Instantce.ClassEventPanel.氛围降低();
        }

        UpdateDisplay();
        CurrentAtmosphereText.text = "课堂氛围:" + CurrentAtmosphere.ToString();
        氛围描述Text.text = "氛围效果，当学生获得知识时，获得知识量额外" + ((int)CurrentAtmosphere).ToString();
    }

    private void UpdateDisplay()
    {
        氛围值.text = ClassAtmosphereValue.ToString() + "℃";

        //0-50的坐标值
        float Distance = MaxRight - MaxLeft;
        // Maps values -25..25 to ratio 1..0, so -25 puts the left edge at MaxRight, 25 at MaxLeft
        // and 0 halfway. Values beyond ±25 land outside that span.
        float ratio = 1 - ((ClassAtmosphereValue + 25) / 50.0f);
        float newLeft = MaxLeft + ratio * Distance;

        AtmosphereDeclaneText.text = "氛围衰减:" + AtmosphereDeclane.ToString();

        // Cancels a bar animation still running so two do not move offsetMin at once; it also
        // stops every other coroutine on this component.
        StopAllCoroutines();
        StartCoroutine(温度条ChangeAni(newLeft));
    }

    /// <summary>
    /// Steps offsetMin.x by Speed each frame toward NewLeft, then sets it to NewLeft exactly to
    /// remove any overshoot. Speed must be positive for the loop to reach the target.
    /// </summary>
    private IEnumerator 温度条ChangeAni(float NewLeft)
    {
        if (NewLeft > 温度条.GetComponent<RectTransform>().offsetMin.x)
        {
            while (NewLeft > 温度条.GetComponent<RectTransform>().offsetMin.x)
            {
                float x = 温度条.GetComponent<RectTransform>().offsetMin.x;
                温度条.GetComponent<RectTransform>().offsetMin = new Vector2(x + Speed, 温度条.GetComponent<RectTransform>().offsetMin.y);
                yield return null;
            }
        }
        else if (NewLeft < 温度条.GetComponent<RectTransform>().offsetMin.x)
        {
            while (NewLeft < 温度条.GetComponent<RectTransform>().offsetMin.x)
            {
                float x = 温度条.GetComponent<RectTransform>().offsetMin.x;
                温度条.GetComponent<RectTransform>().offsetMin = new Vector2(x - Speed, 温度条.GetComponent<RectTransform>().offsetMin.y);
                yield return null;
            }
        }
        温度条.GetComponent<RectTransform>().offsetMin = new Vector2(NewLeft, 温度条.GetComponent<RectTransform>().offsetMin.y);
    }

    /// <summary>
    /// Maps the value to a state by bands of 6: 6–11 轻松, 12–17 活跃, 18 and up 求知, -6 to -11 无聊, -12
    /// to -17 催眠, -18 and below 煎熬, and -5 to 5 平静. For example, 13 gives 活跃 and -6 gives 无聊.
    /// </summary>
    public void DeterminCurrentClassAtmosphere()
    {
        //6-12 轻松
        if (ClassAtmosphereValue >= 6 && ClassAtmosphereValue < 12)
        {
            CurrentAtmosphere = ClassAtmosphereStat.轻松;
        }//12-18 活跃
        else if (ClassAtmosphereValue >= 12 && ClassAtmosphereValue < 18)
        {
            CurrentAtmosphere = ClassAtmosphereStat.活跃;
        }//18-~ 求知
        else if (ClassAtmosphereValue >= 18)
        {
            CurrentAtmosphere = ClassAtmosphereStat.求知;
        }
        else if (ClassAtmosphereValue > -12 && ClassAtmosphereValue <= -6)
        {
            CurrentAtmosphere = ClassAtmosphereStat.无聊;
        }
        else if (ClassAtmosphereValue > -18 && ClassAtmosphereValue <= -12)
        {
            CurrentAtmosphere = ClassAtmosphereStat.催眠;
        }
        else if (ClassAtmosphereValue <= -18)
        {
            CurrentAtmosphere = ClassAtmosphereStat.煎熬;
        }
        else
        {
            CurrentAtmosphere = ClassAtmosphereStat.平静;
        }

        CurrentAtmosphereText.text = "当前课堂氛围:" + CurrentAtmosphere.ToString();
    }
}
