/*
 * Shows text as a vertical column in one UI Text by putting a newline after every character. It
 * can also animate a growing line of dots as a writing indicator, which Update extends every 0.2 s
 * while the animation flag is set.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class LetterTextVertical : MonoBehaviour
{
    public Text LineText;
    public GameObject WritingIcon;
    bool IsTextAnimateBeggin = false;
    private float timeInteral = 0.2f;
    private float time;
    private float maxLength = 12;

    private void Update()
    {
        if (IsTextAnimateBeggin)
        {
            time += Time.deltaTime;
            if (time > timeInteral)
            {
                // Newlines are stripped before a dot is appended, so each tick adds exactly one
                // dot. Starting from " ", a space plus six dots becomes 13 characters with
                // newlines, which is above 12, so the text resets to a single space.
                SetText(ClearStr(LineText.text) + "·");
                time = 0;
                
                if (LineText.text.Length > maxLength)
                {
                    Debug.Log(LineText.text.Length);
                    SetText(" ");
                }
                
            }
        }
    }

    private string ClearStr(string str)
    {
        // 过滤掉换行符
        str = str.Replace("\n", "");
        return str;
    }

    public void SetText(string Content)
    {
        StringBuilder sb = new StringBuilder();

        // Every character except the last is followed by a newline, so "ab" becomes "a\nb". An
        // empty string gives empty text.
        for (int i = 0; i < Content.Length; i++)
        {
            if (i < Content.Length - 1)
            {
                sb.Append(Content.Substring(i, 1) + "\n");
            }
            else
            {
                sb.Append(Content.Substring(i, 1));
            }

        }

        LineText.text = sb.ToString();
    }

    public void CancelTextAnimate()
    {
        IsTextAnimateBeggin = false;
    }

    public void BegginTextAnimate()
    {
        IsTextAnimateBeggin = true;
        SetText(" ");
    }

    public void ClearText()
    {
        LineText.text = "";
        WritingIcon.gameObject.SetActive(false);
    }

    public void ActiveWrittingIcon()
    {
        WritingIcon.gameObject.SetActive(true);
    }

    public void CancelWrittingIcon()
    {
        WritingIcon.gameObject.SetActive(false);
    }
}
