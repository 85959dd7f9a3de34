/*
 * Drives one seat in the classroom view. It shows the seated student's name, sex icon, knowledge
 * gained, happiness or discipline number, and a face and pose sprite taken from the current
 * StudentStat. Seating makes a fresh StudentStatCommander and resets the per-lesson values. After
 * that, StudentTurn compares the stat type derived from discipline with the current one and, when
 * they differ, picks a random stat of the new type from CardSystem. Knowledge, happiness and
 * discipline changes update the StudentInfo and spawn a floating text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewNewStudentSit : MonoBehaviour
{
    public GameObject StudentInfoDisplay;

    public Text PatientText;
    public Text KnowlegeText;
    public Text StudentNameText;
    public Text StudentStatText;

    public Image StudentSexImg;
    public Image StudentFaceImg;
    public Image StudentStatuteImg;
    public Image GreenCircle;

    public Sprite HappyFace;
    public Sprite NormalFace;
    public Sprite BadFace;
    public Sprite MaleIcon;
    public Sprite FeMaleIcon;

    public StudentStatCommander statCommander;
    public Text ShowKnowlegeGainTextPrefabs;
    public StudentInfo studentInfo;
    public StudentWord studentWordPrefabs;
    /// <summary>
    /// Knowledge gained during this seating. InitStudentValue resets it to zeros each time a
    /// student sits.
    /// </summary>
    [HideInInspector]
    public StudentSitValue studentSitValue;
    /// <summary>
    /// Working discipline. It starts at the student's initial discipline and feeds GetNowStatType.
    /// </summary>
    [HideInInspector]
    public int StudentDiscipline;


    /// <summary>
    /// A second set of widgets (portrait, relationship, knowledge, happiness bar), filled only by
    /// SetStudentDisplay and UpdateStudentDisplay, separate from the seat widgets filled by
    /// SitStudent.
    /// </summary>
    public Image StudentPortrait;
    public Text StudentName;
    public Image StudentSexIcon;
    public Text StudentFavoriteDegree;
    public Text StudentKnowlege;
    public DisplayBar HappinessBar;

    public Sprite BoyIcon;
    public Sprite GirlIcon;

    /// <summary>
    /// Happiness is drawn against a maximum of 100 with the label 心情. A sex value other than the
    /// two handled cases leaves the previous icon.
    /// </summary>
    public void SetStudentDisplay(StudentInfo student)
    {
        this.studentInfo = student;
        StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(student);
        StudentName.text = student.StudentName;
        switch (student.sex)
        {
            case Sex.男:
                StudentSexIcon.sprite = BoyIcon;
                break;
            case Sex.女:
                StudentSexIcon.sprite = GirlIcon;
                break;
        }
        StudentFavoriteDegree.text = student.studentValue.GetRelationship().ToString();
        StudentKnowlege.text = student.studentValue.GetKnowlegeDisplay();
        HappinessBar.MoveBar(student.studentValue.GetHappiness(), 100, "心情");

    }


    /// <summary>
    /// Uses the studentInfo stored by the last SetStudentDisplay or SitStudent, so one of those
    /// must run first.
    /// </summary>
    public void UpdateStudentDisplay()
    {
        StudentFavoriteDegree.text = studentInfo.studentValue.GetRelationship().ToString();
        StudentKnowlege.text = studentInfo.studentValue.GetKnowlegeDisplay();
        HappinessBar.MoveBar(studentInfo.studentValue.GetHappiness(), 100, "心情");
    }

    public void ClearStudent()
    {
        StudentInfoDisplay.SetActive(false);
    }

    /// <summary>
    /// The green circle is shown for 0.5 s around the seating. SitStudentImmidiatly does the same
    /// work without it.
    /// </summary>
    public IEnumerator DoSitStudent(StudentInfo studentInfo)
    {
        GreenCircle.gameObject.SetActive(true);
        SitStudent(studentInfo);
        InitStudentValue();
        yield return new WaitForSeconds(0.5f);
        GreenCircle.gameObject.SetActive(false);
    }

    public void SitStudentImmidiatly(StudentInfo studentInfo)
    {
        SitStudent(studentInfo);
        InitStudentValue();
    }

    /// <summary>
    /// Runs after SitStudent, because it reads the studentInfo that SitStudent stores.
    /// </summary>
    void InitStudentValue()
    {
        studentSitValue = new StudentSitValue(0, 0, 0);
        StudentDiscipline = studentInfo.Get初始纪律();
    }

    /// <summary>
    /// Each call replaces statCommander, so stat state from an earlier student does not carry over.
    /// </summary>
    public void SitStudent(StudentInfo studentInfo)
    {
        statCommander = new StudentStatCommander();
        this.studentInfo = studentInfo;
        StudentInfoDisplay.SetActive(true);
        KnowlegeText.text = 0.ToString();
        StudentNameText.text = studentInfo.StudentName;
        switch (studentInfo.sex)
        {
            case Sex.男:
                StudentSexImg.sprite = MaleIcon;
                break;
            case Sex.女:
                StudentSexImg.sprite = FeMaleIcon;
                break;
        }
        // The face, label and pose code below reads CurrentStat, which is read only after these
        // two commander calls.
        statCommander.ChangeCardCoefficent(studentInfo);
        statCommander.NewNewssBeggin();
        PatientText.text = studentInfo.studentValue.GetHappiness().ToString();

        // The face sprite is chosen by the numeric stat type: 5 or 6 gives BadFace, 3 or 4
        // NormalFace, 1 or 2 HappyFace. Any other value keeps the previous sprite.
        switch ((int)statCommander.CurrentStat.statType)
        {
            case var num when num <= 6 && num > 4:
                StudentFaceImg.sprite = BadFace;
                break;

            case var num when num <= 4 && num > 2:
                StudentFaceImg.sprite = NormalFace;
                break; 

            case var num when num <= 2 && num > 0:
                StudentFaceImg.sprite = HappyFace;
                break;
        }

        StudentStatText.text = "(" + statCommander.CurrentStat.StatName.ToString() + ")";

        // The pose sprite is loaded from Resources by sex folder plus the stat name, so each stat
        // name needs a sprite with that exact name in both folders.
        switch (studentInfo.sex)
        {
            case Sex.男:
                StudentStatuteImg.sprite = Resources.Load<Sprite>
                    ("ArtsResources/StudentSits/Male/" + statCommander.CurrentStat.StatName.ToString());
                break;
            case Sex.女:
                StudentStatuteImg.sprite = Resources.Load<Sprite>
                    ("ArtsResources/StudentSits/Female/" + statCommander.CurrentStat.StatName.ToString());
                break;
        }



    }

    /// <summary>
    /// Returns false and clears IsChangeCurrentStat when the type derived from discipline matches
    /// the current one. Otherwise it picks a random stat of the new type from CardSystem's list and
    /// sets the flag.
    /// </summary>
    bool NewNewStudentStatChange()
    {

        StatType nowStatType = GetNowStatType();
        if (nowStatType == statCommander.CurrentStat.statType)
        {
            statCommander.IsChangeCurrentStat = false;
            return false;
        }
        else
        {
            // Collects every stat in CardSystem whose type equals the new one, and the random pick
            // draws from these.
            List<StudentStat> studentStatList = new List<StudentStat>();
            foreach (StudentStat studentStat in CardSystem.Instantce.StatList)
            {
                if (studentStat.statType == nowStatType)
                {
                    studentStatList.Add(studentStat);
                }
            }
            statCommander.CurrentStat = studentStatList[UnityEngine.Random.Range(0, studentStatList.Count)];
            statCommander.IsChangeCurrentStat = true;
            return true;

        }
    }

    /// <summary>
    /// Integer division truncates toward zero, then the result is clamped to -3..2. Discipline 12
    /// gives 2, -7 gives -1 and -20 gives -4, which is clamped to -3.
    /// </summary>
    StatType GetNowStatType()
    {
        return (StatType)Mathf.Clamp(StudentDiscipline / 5, -3, 2);
    }

    /// <summary>
    /// The stat animation runs only when the stat actually changed. Otherwise the coroutine waits a
    /// single frame.
    /// </summary>
    public IEnumerator StudentTurn()
    {
        if (NewNewStudentStatChange())
        {
            yield return StartCoroutine(ChangeStatAnamate());
        }
        else
        {
            yield return null;
        }
    }

    public IEnumerator ChangeStatAnamate()
    {
        UpdateStatDisplay();
        yield return null;

    }

    public IEnumerator BehaveBetter()
    {
        statCommander.ChangeCardStatToBetter();
        yield return StartCoroutine(ChangeStatAnamate());
    }
    public bool CheckSitStudent()
    {
        return StudentInfoDisplay.activeSelf;
    }

    /// <summary>
    /// The gain StudentInfo reports is rounded to one decimal and added to this seating's total. A
    /// floating "+value" text is spawned under the knowledge label.
    /// </summary>
    public void GainKownlege(float i)
    {
        float value = studentInfo.GainKownlege(i);
        // Rounding goes through text: 1.26 is formatted as "1.3" and parsed back as 1.3.
        value = float.Parse(value.ToString("f1"));//保留一位小数
        studentSitValue.StudentKnowlegeGain += value;

        Text obj = Instantiate(ShowKnowlegeGainTextPrefabs, KnowlegeText.transform);

        KnowlegeText.text = studentSitValue.StudentKnowlegeGain.ToString();
        obj.text = "+" + value.ToString();
    }

    /// <summary>
    /// The course picks the knowledge kind: math trains 运算力, English 记忆力 and Chinese 理解力. Any other
    /// course leaves value at 0 and the label at 运算力.
    /// </summary>
    public void GainKownlege(float i, CourseType classType)
    {
        KnowlegeType knowlegeType = KnowlegeType.运算力;
        float value = 0;
        switch (classType)
        {
            case CourseType.数学课:
                value = studentInfo.GainKownlege(i, KnowlegeType.运算力);
                knowlegeType = KnowlegeType.运算力;
                break;
            case CourseType.英语课:
                value = studentInfo.GainKownlege(i, KnowlegeType.记忆力);
                knowlegeType = KnowlegeType.记忆力;
                break;
            case CourseType.语文课:
                value = studentInfo.GainKownlege(i, KnowlegeType.理解力);
                knowlegeType = KnowlegeType.理解力;
                break;
        }
        value = float.Parse(value.ToString("f1"));//保留一位小数
        studentSitValue.StudentKnowlegeGain += value;

        Text obj = Instantiate(ShowKnowlegeGainTextPrefabs, KnowlegeText.transform);

        KnowlegeText.text = studentSitValue.StudentKnowlegeGain.ToString();
        obj.text = knowlegeType.ToString() + "+" + value.ToString();
    }

    /// <summary>
    /// The floating text uses the gain StudentInfo returns: 3 shows "+3", -2 shows "-2" and 0 shows
    /// "0".
    /// </summary>
    public void HappinessGain(int value)
    {
        int gainValue = studentInfo.GainHappinessAndNoDisplay(value);

        Text obj = Instantiate(ShowKnowlegeGainTextPrefabs, PatientText.transform);
        if (gainValue > 0)
        {
            obj.text = "+" + gainValue.ToString();
        }
        else
        {
            obj.text = gainValue.ToString();
        }

        PatientText.text = studentInfo.studentValue.GetHappiness().ToString();
    }

    public void DisciplineChange(int value)
    {
        StudentDiscipline += value;
        KnowlegeText.text = studentSitValue.StudentKnowlegeGain.ToString();
        // Discipline is written into PatientText, the same label that SitStudent and HappinessGain
        // fill with happiness.
        PatientText.text = StudentDiscipline.ToString();
    }

    public void DisciplineAutoChange(int timeCount)
    {
        // The per-tick change is the student's total discipline change plus the classroom
        // atmosphere's numeric value, times timeCount. For example a change of 1 with atmosphere 2
        // over 3 ticks adds 9.
        StudentDiscipline += ((int)studentInfo.Get总纪律改变量() + (int)ClassAtmosphere.CurrentAtmosphere) * timeCount;
        PatientText.text = StudentDiscipline.ToString();
    }

    void UpdateStatDisplay()
    {
        switch ((int)statCommander.CurrentStat.statType)
        {
            case var num when num <= 6 && num > 4:
                StudentFaceImg.sprite = BadFace;
                break;

            case var num when num <= 4 && num > 2:
                StudentFaceImg.sprite = NormalFace;
                break; 

            case var num when num <= 2 && num > 0:
                StudentFaceImg.sprite = HappyFace;
                break;
        }

        StudentStatText.text = "(" + statCommander.CurrentStat.StatName.ToString() + ")";

        switch (studentInfo.sex)
        {
            case Sex.男:
                StudentStatuteImg.sprite = Resources.Load<Sprite>
                    ("ArtsResources/StudentSits/Male/" + statCommander.CurrentStat.StatName.ToString());
                break;
            case Sex.女:
                StudentStatuteImg.sprite = Resources.Load<Sprite>
                    ("ArtsResources/StudentSits/Female/" + statCommander.CurrentStat.StatName.ToString());
                break;
        }
    }

    /// <summary>
    /// A new speech bubble is created under this seat for each call.
    /// </summary>
    public void SayWord(string Content)
    {
        StudentWord studentWord = Instantiate(studentWordPrefabs, transform);
        studentWord.SayStudentWord(Content);
    }

    /// <summary>
    /// After the commander changes the stat, the face, label and pose are redrawn.
    /// </summary>
    public void ChangeStudentStat(StatName StatName)
    {
        statCommander.ChangeStudentStat(StatName);
        UpdateStatDisplay();
    }

}
