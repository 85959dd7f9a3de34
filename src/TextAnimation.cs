/*
 * Appends "。" every 0.3 s until three are shown, then restores the base text and starts over.
 * OnEnable builds that base by removing every "。" in the text, not only trailing ones. OnDisable
 * puts the base back. Content is assigned in OnEnable, so SetOriginContent needs the component to
 * have been enabled once.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 文件预览界面的文字动画
/// </summary>
public class TextAnimation : MonoBehaviour
{
    Text Content;
    string OriginContent;
    float Interval = 0.3f;
    float time;
    float count;
    void OnEnable()
    {
        count = 0;
        time = 0;
        Content = GetComponent<Text>();
        OriginContent = Content.text.Replace("。" , "");
    }
    void Update()
    {
        time += Time.deltaTime;
        if(time >= Interval)
        {
            if(count >= 3)
            {
                Content.text = OriginContent;
                count = 0;
            }
            else
            {
                Content.text += "。";
                count++;
            }
            time = 0;
        }
    }

    void OnDisable()
    {
        Content.text = OriginContent;
    }

    public void SetOriginContent(string str)
    {
        OriginContent = str;
        Content.text = str;
    }
}
