/*
 * Fills one exam result row with the student's name, portrait, rank and rewards, and also credits
 * that result's fame and money to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowExamStudent : MonoBehaviour
{
    public Text StudentName;
    public Image StudentPortrait;
    public Text MoneyGain;
    public Text StudentGrade;
    public Text FameGain;

    public void SetStudent(ExamResult examResult)
    {
       
        StudentName.text = examResult.student.StudentName;
        StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(examResult.student);
        MoneyGain.text = "+" + examResult.Reward.ToString();
        StudentGrade.text = examResult.examRank.ToString();
        FameGain.text = "名声+" + examResult.FameReward.ToString();
        // Rewards are granted inside the display call, so each SetStudent call pays out once.
        // Calling it again for the same result pays again.
        Player.Instance.GainFame(examResult.FameReward);
        Player.Instance.GainMoneyAndSound(examResult.Reward);

    }
}
