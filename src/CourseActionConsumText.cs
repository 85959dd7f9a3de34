/*
 * Writes the stamina cost of a lesson count into a child Text each time the object is enabled, so
 * the shown cost follows buff changes made while it was hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class CourseActionConsumText : MonoBehaviour
{
    public CourseNum courseNum;
    private void OnEnable()
    {
        // The result is base + (int)(base * 上课体力消耗减少), and the cast truncates toward zero. For
        // example, a buff value of -0.1 gives 45 + (int)(-4.5) = 41, shown as "-41". Unlisted
        // CourseNum values leave the text unchanged.
        switch (courseNum)
        {
            case CourseNum.四节课:

                int base1 = 45;
                base1 += (int)(Player.Instance.buffValue.上课体力消耗减少 * base1);
                GetComponentInChildren<Text>().text = "-" + base1;
                break;
            case CourseNum.六节课:
                int base2 = 55;
                base2 += (int)(Player.Instance.buffValue.上课体力消耗减少 * base2);
                GetComponentInChildren<Text>().text = "-" + base2;
                break;
            case CourseNum.八节课:
                int base3 = 65;
                base3 += (int)(Player.Instance.buffValue.上课体力消耗减少 * base3);
                GetComponentInChildren<Text>().text = "-" + base3;
                break;

        }
    }
}
