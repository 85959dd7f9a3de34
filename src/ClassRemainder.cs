/*
 * Fills two labels with the per-lesson progress gain and knowledge gain, both read from
 * ClassEventManager when SetClassRemainder is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassRemainder : MonoBehaviour
{
    public Text TeachprogressGain;
    public Text StudentKnowlegeGain;
    public void SetClassRemainder()
    {
        TeachprogressGain.text = "教学进度增量：" + ClassEventManager.Instance.Get单次进度获取().ToString();
        StudentKnowlegeGain.text = "知识获取量：" + ClassEventManager.Instance.Get单次知识获取().ToString();
    }

}
