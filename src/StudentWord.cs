/*
 * Puts a student's line into the first child Text, then starts UIAnimation.HeightUpAndDestroy on
 * this object with arguments 0.3, 2 and 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudentWord : MonoBehaviour
{
    /// <summary>
    /// 显示学生发言内容
    /// </summary>
    /// <param name="content"></param>
    public void SayStudentWord(string content)
    {
        GetComponentInChildren<Text>().text = content;
        StartCoroutine(GetComponent<UIAnimation>().HeightUpAndDestroy(0.3f, 2, 0.5f));
    }

}
