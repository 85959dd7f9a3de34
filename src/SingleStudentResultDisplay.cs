/*
 * Fills one student row on a result screen and animates gains on it. Each SetThis overload takes a
 * different source (a seated student's lesson result, a review summary, a test result or a bare
 * student) and writes the portrait, name, gain text and mood bar from it. Only
 * SetThis(StudentInfo, bool) stores the student in the `student` field, and GainKnowlege,
 * Gainhappiness and GainRelationship all read that field, so it must be called first. Each Gain
 * method asks the student for the actual gain, replaces the floating text under its own anchor,
 * then redraws the row from the updated student.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleStudentResultDisplay : MonoBehaviour
{
    public Image StudentPic;
    public Text StudentName;
    public Text KnowlegeGain;
    public Text RelationshipGain;

    public DisplayBar displayBar;

    public Text EuphoriaText;
    public Text HappinessGainText;

    /// <summary>
    /// Set only by SetThis(StudentInfo, bool). The three Gain methods use it and fail while it is
    /// null.
    /// </summary>
    public StudentInfo student;

    public void SetThis(StudentSit SitStudent)
    {
        StudentPic.sprite = GameManager.Instance.GetStudentPortrait(SitStudent.studentInfo);
        StudentName.text = SitStudent.studentInfo.StudentName;
        // "f1" keeps one decimal, so a gain of 3.27 shows as "知识+3.3".
        KnowlegeGain.text = "知识+" + SitStudent.studentSitValue.StudentKnowlegeGain.ToString("f1");
        // Positive gains get an explicit "+". Zero and negatives use the number's own text, so 5
        // shows as "+5", -3 as "-3" and 0 as "0".
        if (SitStudent.studentSitValue.StudentHappinessGain > 0)
        {
            HappinessGainText.text = "+" + SitStudent.studentSitValue.StudentHappinessGain.ToString();
        }
        else
        {
            HappinessGainText.text = SitStudent.studentSitValue.StudentHappinessGain.ToString();
        }
        EuphoriaText.gameObject.SetActive(false);
        // The bar is scaled against a maximum of 100 and labelled "心情".
        displayBar.MoveBar(SitStudent.studentInfo.GetCurrentHappiness(), 100, "心情");
    }

    public void SetThisAfterReviewOver(ClassOverInfo Info)
    {
        StudentPic.sprite = GameManager.Instance.GetStudentPortrait(Info.studentInfo);
        StudentName.text = Info.studentInfo.StudentName;
        KnowlegeGain.text = "考试技巧+" + Info.ExamSkillGain.ToString();
        EuphoriaText.gameObject.SetActive(false);
        displayBar.MoveBar(Info.studentInfo.GetCurrentHappiness(), 100, "心情");
    }

    /// <summary>
    /// These anchors parent the floating gain texts for knowledge, relationship and happiness. Each
    /// holds at most one text after a Gain call.
    /// </summary>
    public Transform posKnowlege;
    public Transform posFavorite;
    public Transform posHappiness; 

    public UIAnimation ShowStudentGainPrefabs;


    public void SetThis(StudentInfo student,bool IsClassMorning)
    {
        StudentPic.sprite = GameManager.Instance.GetStudentPortrait(student);
        // Stored so the Gain methods can update this same student later.
        this.student = student;
        StudentName.text =student.StudentName;
        KnowlegeGain.text = "知识：" + student.studentValue.GetKnowlegeDisplay();
        EuphoriaText.text = student.GetCurrentHappinessStat().ToString() + ":"+ student .GetStudentHappinessStatEffectStr ();
        displayBar.MoveBar(student.GetCurrentHappiness(), 100, "心情");
        // Removes any floating texts left from a previously shown student.
        ClearPosObject();
    }

    public void SetThis(TestStudentValue testStudentValue)
    {
        StudentPic.sprite = GameManager.Instance.GetStudentPortrait(testStudentValue.student);
        StudentName.text = testStudentValue.student.StudentName;
        // Only the three listed knowledge types are handled. Any other type leaves the texts and
        // the bar as they were.
        switch (testStudentValue.knowlegeType)
        {
            case KnowlegeType.理解力:
                KnowlegeGain.text = "理解力+" + testStudentValue.StudentKnowlegeGain;
                // Shows the favour gain followed by the student's resulting favour total.
                EuphoriaText.text ="好感度：+"+testStudentValue .StudentFavoriteGain +"="+ testStudentValue.student.studentValue.好感度;
                // This overload passes the happiness gain as the third argument instead of a
                // label.
                displayBar.MoveBar(testStudentValue.student.GetCurrentHappiness(), 100, testStudentValue.StudentHappinessGain);
                break;
            case KnowlegeType.记忆力:
                KnowlegeGain.text = "记忆力+" + testStudentValue.StudentKnowlegeGain;
                EuphoriaText.text = "好感度：+" + testStudentValue.StudentFavoriteGain + "=" + testStudentValue.student.studentValue.好感度;
                displayBar.MoveBar(testStudentValue.student.GetCurrentHappiness(), 100, testStudentValue.StudentHappinessGain);
                break;
            case KnowlegeType.运算力:
                KnowlegeGain.text = "运算力+" + testStudentValue.StudentKnowlegeGain;
                EuphoriaText.text = "好感度：+" + testStudentValue.StudentFavoriteGain + "=" + testStudentValue.student.studentValue.好感度;
                displayBar.MoveBar(testStudentValue.student.GetCurrentHappiness(), 100, testStudentValue.StudentHappinessGain);
                break;
        }

    }

    public void SetThis(StudentInfo studentInfo)
    {
        StudentPic.sprite = GameManager.Instance.GetStudentPortrait(studentInfo);
        StudentName.text = studentInfo.StudentName;
        // Hides both texts, so only the portrait, name and bar remain.
        KnowlegeGain.gameObject.SetActive(false);
        EuphoriaText.gameObject.SetActive(false);
        // This two-argument overload passes no label.
        displayBar.MoveBar(studentInfo.GetCurrentHappiness(), 100);
    }

    public void ClearPosObject()
    {
        // Children are destroyed from the last index down. DestroyImmediate detaches a child at
        // once and shifts the indices after it, so a forward loop would skip every second child.
        for (int i= posKnowlege.childCount-1;i>=0;i--)
        {
            DestroyImmediate(posKnowlege.GetChild(i).gameObject);
        }
        for(int i= posHappiness.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(posHappiness.GetChild(i).gameObject);
        }
        for(int i = posFavorite.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(posFavorite.GetChild(i).gameObject);
        }
    }

    public void SetRelationshipGain(int value)
    {
        RelationshipGain.text = "师生关系+" + value;
    }

    public void GainKnowlege(int value)
    {
        // The student computes the real gain, which may differ from `value`. The text shows that
        // returned number to one decimal, so a return of 1.5 reads "+1.5".
        float GainValue= student.GainKownlege(value);
        UIAnimation ani;
        // Clears the old text under this anchor so repeated gains do not stack.
        for (int i = posKnowlege.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(posKnowlege.GetChild(i).gameObject);
        }
        ani = Instantiate(ShowStudentGainPrefabs, posKnowlege);
        StartCoroutine(ani.TextShowStillAni("+" + GainValue.ToString("f1"), 1, 0.5f));
        StudentName.text = student.StudentName;
        KnowlegeGain.text = "知识：" + student.studentValue.GetKnowlegeDisplay();
        EuphoriaText.text = student.GetCurrentHappinessStat().ToString() + ":" + student.GetStudentHappinessStatEffectStr();
        displayBar.MoveBar(student.GetCurrentHappiness(), 100, "心情");
    }

    public void Gainhappiness(int value)
    {
        float gianValue = student.GainHappinessAndNoDisplay(value);
        UIAnimation ani;
        for (int i = posHappiness.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(posHappiness.GetChild(i).gameObject);
        }
        ani = Instantiate(ShowStudentGainPrefabs, posHappiness);
        // The sign is taken from the requested value, not from the returned gain. A value of 0
        // still creates the prefab but starts no animation on it.
        if (value > 0)
        {
            StartCoroutine(ani.TextShowStillAni("+" + gianValue.ToString(), 1, 0.5f));
        }
        else if (value < 0)
        {
            StartCoroutine(ani.TextShowStillAni(gianValue.ToString(), 1, 0.5f));
        }
        StudentName.text = student.StudentName;
        KnowlegeGain.text = "知识：" + student.studentValue.GetKnowlegeDisplay();
        EuphoriaText.text = student.GetCurrentHappinessStat().ToString() + ":" + student.GetStudentHappinessStatEffectStr();
        displayBar.MoveBar(student.GetCurrentHappiness(), 100, "心情");
    }

    public void GainRelationship(int value)
    {
        // The text always gets a "+" prefix, whatever the sign of the returned value.
        float GainValue = student.GainRelationship(value);
        UIAnimation ani;
        for (int i = posFavorite.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(posFavorite.GetChild(i).gameObject);
        }
        ani = Instantiate(ShowStudentGainPrefabs, posFavorite);
        StartCoroutine(ani.TextShowStillAni("+" + GainValue.ToString(), 1, 0.5f));
        StudentName.text = student.StudentName;
        KnowlegeGain.text = "知识：" + student.studentValue.GetKnowlegeDisplay();
        EuphoriaText.text = student.GetCurrentHappinessStat().ToString() + ":" + student.GetStudentHappinessStatEffectStr();
        displayBar.MoveBar(student.GetCurrentHappiness(), 100, "心情");
    }

}
