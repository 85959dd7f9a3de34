/*
 * Animates the table of total results. The title, the box and the first row appear 0.3 seconds
 * apart, each with a tap sound. Then each row in graduateShowAllStudentGradeList is filled from
 * graduatePanel.StudentGraduateInfoList at the same index, while money and fame are summed.
 * Finally the totals are stamped in before graduatePanel shows its next-scene button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GraduateShowGradePanel : MonoBehaviour
{
    public GameObject Title;
    public GameObject Box;
    public GameObject FirstArray;
    public List<GraduateShowAllStudentGrade> graduateShowAllStudentGradeList;
    public GameObject TotalTitle;
    public UIAnimation TotalMoney;
    public UIAnimation TotalFame;
    public GraduatePanel graduatePanel;
    public void ShowGradePanel()
    {
        StartCoroutine(DoShowGradePanel());
    }
    IEnumerator DoShowGradePanel()
    {
        Title.SetActive(true);

        SoundManager.Instance.PlayTapSound();
        yield return new WaitForSeconds(0.3f);

        SoundManager.Instance.PlayTapSound();
        Box.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        SoundManager.Instance.PlayTapSound();
        FirstArray.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        SoundManager.Instance.PlayTapSound();
        int i = 0;
        int totalMOney = 0;
        int totalFame = 0;
        // Rows pair with results by index, so the results list needs at least as many entries as
        // there are rows; extra results are neither shown nor counted.
        foreach (GraduateShowAllStudentGrade graduateShowAllStudentGrade in graduateShowAllStudentGradeList)
        {
            graduateShowAllStudentGrade.gameObject.SetActive(true);
            graduateShowAllStudentGrade.SetThis(graduatePanel.StudentGraduateInfoList[i]);
            totalMOney += graduatePanel.StudentGraduateInfoList[i].Money;
            totalFame += graduatePanel.StudentGraduateInfoList[i].Fame;
            i++;
            SoundManager.Instance.PlayTapSound();
            yield return new WaitForSeconds(0.3f);
        }
        TotalTitle.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        // The totals cover only the rows shown; two students with 43 and 63 money give "资金+106".
        TotalMoney.GetComponent<Text>().text = "资金+" + totalMOney.ToString();
        TotalFame.GetComponent<Text>().text = "名声+" + totalFame.ToString();
        SoundManager.Instance.PlaySound("盖章", 0.5f);
        // Each stamp is awaited, so fame appears after money, and the button appears only after
        // both.
        yield return StartCoroutine(TotalMoney.ScaleToNormal(1.6f, 0.3f, 0.3f));
        SoundManager.Instance.PlaySound("盖章", 0.5f);
        yield return StartCoroutine(TotalFame.ScaleToNormal(1.6f, 0.3f, 0.3f));
        graduatePanel.ShowNextSceanBtn();
    }
}
