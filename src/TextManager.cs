/*
 * Provides typewriter coroutines for the attached Text, playing SoundManager's tap sound every
 * SoundInterval characters. DoText with a name replaces "[同学]" and reveals growing prefixes. The
 * two-argument DoText appends one character at a time, and "$" toggles red text. DoGraduateText
 * types two parts with the school name between them. Each method fetches Content again when it is
 * null, for calls that arrive before Awake has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextManager : MonoBehaviour
{
    private Text Content;
    /// <summary>
    /// 用于控制文字产生时的噪音频率，4个文字一个噪音
    /// </summary>
    private float SoundInterval = 4;

    void Awake()
    {
        Content = GetComponent<Text>();
    }
    /// <summary>
    /// 给定字符串，逐字显示的协程，带学生名字的冒号格式
    /// </summary>
    /// <param name="str"></param>
    /// <param name="TapInterval"></param>
    /// <param name="StudentName"></param>
    public IEnumerator DoText(string str, float TapInterval , string StudentName)
    {
        if (Content == null)
        {
            Content = GetComponent<Text>();
        }
        // The name is substituted before typing starts, so it is revealed character by character
        // like the rest.
        str = str.Replace("[同学]", StudentName);
        float typed = 0;
        for (int i = 1; i <= str.Length; i++)
        {
            // Rewrites the whole prefix each step, with the full string on the last step. An empty
            // string runs no steps and leaves the old text in place.
            Content.text = str.Substring(0, i);
            yield return new WaitForSeconds(TapInterval);
            typed++;
            // With SoundInterval 4, a tap plays after the 4th, 8th and every later fourth
            // character, each time after that character's wait.
            if (typed >= SoundInterval)
            {
                SoundManager.Instance.PlayTapSound();
                typed =0;
            }
            
        }
    }
    /// <summary>
    /// 给定字符串，逐字显示的协程
    /// </summary>
    /// <param name="str"></param>
    /// <param name="TapInterval"></param>
    public IEnumerator DoText(string str, float TapInterval)
    {
        if (Content == null)
        {
            Content = GetComponent<Text>();
        }
        Content.text = "";
        float typed = 0;
        bool isRedWord = false;
        for (int i = 0; i <= str.Length - 1; i++)
        {
            // "$" is not shown and costs no wait. For example, "a$bc$d" yields
            // "a<color=red>b</color><color=red>c</color>d". Each character gets its own tag pair,
            // so the rich text stays balanced after every step.
            if (str.Substring(i , 1) == "$")
            {
                isRedWord = !isRedWord;
            }
            else
            {
                if(isRedWord)
                {
                    Content.text += "<color=red>" + str.Substring(i, 1) + "</color>";
                }
                else
                {
                    Content.text += str.Substring(i, 1);
                }
                
                yield return new WaitForSeconds(TapInterval);
                typed++;
                if (typed >= SoundInterval)
                {
                    SoundManager.Instance.PlayTapSound();
                    typed = 0;
                }
            }

        }
    }
    /// <summary>
    /// 给定2个字符串，逐字显示的协程;毕业情况文字
    /// </summary>
    /// <param name="str1"></param>
    /// <param name="str2"></param>
    /// <param name="TapInterval"></param>
    /// <param name="SchoolName"></param>
    public IEnumerator DoGraduateText(string str1, string str2, float TapInterval, string SchoolName)
    {
        if (Content == null)
        {
            Content = GetComponent<Text>();
        }
        float typed = 0;
        for (int i = 1; i <= str1.Length; i++)
        {
            Content.text = str1.Substring(0, i);
            yield return new WaitForSeconds(TapInterval);
            typed++;
            if (typed >= SoundInterval)
            {
                SoundManager.Instance.PlayTapSound();
                typed = 0;
            }

        }
        // Pauses one interval after the first part. When str2 is empty, SchoolName is never added.
        yield return new WaitForSeconds(TapInterval);
        if (str2 != "")
        {
            Content.text += SchoolName;
            string Origin = Content.text;
            // The school name appears all at once, then holds for two intervals. The typed count
            // carries over from the first part, so the tap cadence continues unbroken.
            yield return new WaitForSeconds(2 * TapInterval); //学校位置停顿一下
            for (int i = 1; i <= str2.Length; i++)
            {
                Content.text = Origin + str2.Substring(0, i);
                yield return new WaitForSeconds(TapInterval);
                typed++;
                if (typed >= SoundInterval)
                {
                    SoundManager.Instance.PlayTapSound();
                    typed = 0;
                }

            }

        }

    }
    public void ClearAllText()
    {
        if (Content == null)
        {
            Content = GetComponent<Text>();
        }
        Content.text = "";
    }
}
