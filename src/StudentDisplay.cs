/*
 * Shows one classroom seat: the student's name, knowledge and a StatCard, with most card work
 * forwarded to that card. SitStudent must run first because it sets up the card's coefficients.
 * The coroutine wrappers run the card's coroutines on this component. GetKnowlege and
 * PatienceChange also spawn a floating text prefab under the related label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class StudentDisplay : MonoBehaviour
{
    public StatCard statCard;
    public Text StudentNameText;
    public Text KnowlegeText;
    public Text KnowlegeTitleText;
    public GameObject ShowKnowlegeGainPre;
    public StudentInfo studentInfo;
    /// <summary>
    /// 学生坐在这个座位上
    /// </summary>
    /// <param name="studentInfo">学生信息，根据学生信息修改显示</param>
    public void SitStudent(StudentInfo studentInfo)
    {
        StudentNameText.text = studentInfo.StudentName;
        KnowlegeText.text = studentInfo.studentValue.GetKnowlegeDisplay();
        statCard.ChangeCardCoefficent(studentInfo);
        this.studentInfo = studentInfo;
    }
    /// <summary>
    /// 激活状态卡
    /// </summary>
    public void CardActive()
    {
        statCard.CardActive();
    }
    /// <summary>
    /// 关闭状态卡
    /// </summary>
    public void CardNactive()
    {
        statCard.CardNactive();
    }

    /// <summary>
    /// 学生获得知识更改学生显示信息
    /// </summary>
    /// <param name="value">知识量</param>
    public void GetKnowlege(int value)
    {
        // Gain text appears only while the card is blue. The shown amount adds CardSystem's
        // TemBuff: a value of 3 with TemBuff 2 shows "知识+5". The student's data is not changed
        // here.
        if (statCard.CurrentStat.statColor.Equals(StatColor.蓝))
        {
            int newValue = value + CardSystem.Instantce.TemBuff;
            GameObject textShow = Instantiate(ShowKnowlegeGainPre, KnowlegeTitleText.transform);
            textShow.GetComponent<Text>().text = "知识+" + newValue.ToString();
        }
    }
    /// <summary>
    /// 时学生状态转好，这是包装协程
    /// </summary>
    public void ChangeCardStatToBetter()
    {
        // Started without waiting, so callers continue while the card flips.
        StartCoroutine(statCard.ChangeCardStatToBetter());
    }
    /// <summary>
    /// 使学生的状态发生改变，这是包装协程
    /// </summary>
    public IEnumerator ChangeCardStat()
    {
        yield return StartCoroutine(statCard.ChangeCardStat());
    }
    /// <summary>
    /// 显示学生状态，这是包装协程
    /// </summary>
    public IEnumerator ShowStat()
    {
        yield return StartCoroutine(statCard.ClassBeggin());
    }

    /// <summary>
    /// 选择卡片时，根据卡牌的目标色，改变 的卡片状态
    /// </summary>
    /// <param name="card">选择的卡牌</param>
    public void CardTagetActive(Card card)
    {
        // A card whose target is 全 highlights every seat. Other cards highlight only seats whose
        // current colour matches.
        if (statCard.CurrentStat.statColor == card.TagetColor || card.TagetColor.Equals(StatColor.全))
        {
            CardActive();
        }
        else
        {
            CardNactive();
        }

    }
    /// <summary>
    /// 选择卡片时，改变卡片的耐心
    /// </summary>
    /// <param name="i">耐心改变值</param>
    public IEnumerator PatienceChange(int i)
    {
        GameObject textShow = Instantiate(ShowKnowlegeGainPre, statCard.CardPatiantText.transform);
        if (i < 0)
        {
            // The negative amount is shown with its sign flipped, so -3 reads "耐心-3". Zero falls
            // to the other branch and reads "耐心+0".
            textShow.GetComponent<Text>().text = "耐心-" + (-i).ToString();
        }
        else
        {
            textShow.GetComponent<Text>().text = "耐心+" + i.ToString();
        }
        yield return StartCoroutine(statCard.PatianceChange(i));
    }

}
