/*
 * A pop-up that reuses one text and one button for three messages: atmosphere raised, atmosphere
 * lowered and class over. Each entry point activates the object, sets the text and button label,
 * and replaces the button's listeners. The button then either just hides the pop-up or hands
 * control to GameManager.ClassOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassEvent : MonoBehaviour
{
    public Image ClassEventImg;
    public Text ClassEventText;
    public Button EventBtn;

    public void 氛围提升()
    {
        gameObject.SetActive(true);
        // Shows ClassAtmosphere.CurrentAtmosphere twice: by its enum name, and cast to int as the
        // extra knowledge figure.
        ClassEventText.text =
            "课堂氛围提升至：" + ClassAtmosphere.CurrentAtmosphere.ToString()+
            "教室里的学习氛围更浓了，学生们竖起耳朵聆听着老师的教诲，学生们的听课状态更加积极了。" +
            "氛围效果：1、知识额外获得量" + ((int)ClassAtmosphere.CurrentAtmosphere).ToString();
        EventBtn.GetComponentInChildren<Text>().text = "明白了";
        EventBtn.onClick.RemoveAllListeners();
        EventBtn.onClick.AddListener(() =>
        {
            CloseThis();
        });

    }

    public void 氛围降低()
    {
        gameObject.SetActive(true);
        ClassEventText.text = "课堂氛围降低至：" + ClassAtmosphere.CurrentAtmosphere.ToString() +
                "教室里的学习氛围更淡了，学生们开始变得心不在焉，学生们的听课状态更加消极了。" +
            "氛围效果：1、知识额外获得量" + ((int)ClassAtmosphere.CurrentAtmosphere).ToString();
        EventBtn.GetComponentInChildren<Text>().text = "明白了";
        EventBtn.onClick.RemoveAllListeners();
        EventBtn.onClick.AddListener(() =>
        {
            CloseThis();
        });
    }

    public void ClassOver()
    {
        gameObject.SetActive(true);
        ClassEventText.text = "下课时间到";
        EventBtn.GetComponentInChildren<Text>().text = "下课";

        EventBtn.onClick.RemoveAllListeners();
        EventBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.ClassOver();
        });
    }
    public void CloseThis ()
    {
        gameObject.SetActive(false);
    }
}
