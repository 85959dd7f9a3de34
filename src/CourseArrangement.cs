/*
 * Base card for choosing a lesson arrangement. It stores the chosen SelectCourseType and, for 复习,
 * fills fixed texts and hides the progress display. DoArrange hands the choice to
 * NewSelectCoursePanel. Both methods are virtual, so subclasses can replace this behaviour.
 */
using UnityEngine;
using UnityEngine.UI;


public class CourseArrangement : MonoBehaviour
{
    public Text CourseNameText;
    public Text CourseSubNameText;
    public Text CourseDescriptText;
    public DisplayBar CourseProcessBar;
    public GameObject COurseProcess;
    public Image CourseImg;

    public NewSelectCoursePanel newSelectCoursePanel;

    [HideInInspector]
    public SelectCourseType ThisSelectCourseType;
    public virtual void SetCourseArrangement(SelectCourseType selectCourseType)
    {
        ThisSelectCourseType = selectCourseType;
        // For any type other than 复习, the type is stored and the texts are left untouched.
        if (selectCourseType == SelectCourseType.复习)
        {
            CourseNameText.text = "习题讲解";
            CourseSubNameText.text = "";
            CourseDescriptText.text = "获取少量知识，少量考试技巧。";
            COurseProcess.SetActive(false);

        }               
    }
    /// <summary>
    /// Always passes 复习 with an empty string, whatever ThisSelectCourseType holds.
    /// </summary>
    public virtual void DoArrange()
    {
        newSelectCoursePanel.ChooseReviewWay(SelectCourseType.复习, "");
    }
}
