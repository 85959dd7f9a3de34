/*
 * Drives one classroom seat: it seats a student, shows their portrait, name, sex icon,
 * relationship, knowledge and happiness, and records the gains earned while seated. Gain methods
 * ask StudentInfo for the actual amount, round it to one decimal, add it to the seat's
 * StudentSitValue and queue a popup text that Update releases one at a time. Each turn the seat's
 * discipline is bucketed into a StatType. When that type differs from the current one, a random
 * matching stat is drawn from CardSystem.Instantce.StatList. SitStudent must run before
 * InitStudentValue, since the latter reads the studentInfo field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// Running totals of what a student gained while in this seat; InitStudentValue replaces it with a
/// new instance built from zeros each time a student is seated.
/// </summary>
public class StudentSitValue
{
    public float StudentKnowlegeGain;

    public float StudentHappinessGain;

    public float StudentEuphoriaGain;

    public StudentSitValue(float StudentKnowlegeGain,float StudentHappinessGain,float StudentEuphoria)
    {
        this.StudentKnowlegeGain = StudentKnowlegeGain;
        this.StudentHappinessGain = StudentHappinessGain;
    }
}




public class StudentSit : MonoBehaviour
{
    public GameObject StudentInfoDisplay;
    public Image GreenCircle;
    [HideInInspector] public StudentSitValue studentSitValue;
    [HideInInspector] public int StudentDiscipline;
    public StudentStatCommander statCommander;
    public StudentInfo studentInfo;
    /// <summary>
    /// Minimum gap, in seconds, between two gain popups started by Update.
    /// </summary>
    private float timer = 0.6f;
    public StudentWord studentWordPrefabs;

    public Image StudentPortrait;
    public Text StudentName;
    public Image StudentSexIcon;
    public Text StudentFavoriteDegree;
    public Text StudentKnowlege;
    public DisplayBar HappinessBar;
    public UIAnimation ShowStudentGainPrefabs;
    public Sprite BoyIcon;
    public Sprite GirlIcon;

    public Text HappinessStatName;
    public Text HappinessDescript;




    /// <summary>
    /// Queued popup texts; being a stack, several gains pushed in the same frame show newest first.
    /// </summary>
    public Stack<string> ShowTextAnimationStack = new();
    private bool IsWaitting;
    private float time;
    void Update()
    {
        // At most one popup starts per wait period: popping sets IsWaitting, and the counter below
        // clears it once more than timer seconds have built up, so with timer 0.6 three queued
        // gains appear roughly 0.6 s apart.
        if (ShowTextAnimationStack.Count > 0 && !IsWaitting)
        {
           string gainText= ShowTextAnimationStack.Pop();
            UIAnimation gainPopup = Instantiate(ShowStudentGainPrefabs,transform);
            
            gainPopup.StartCoroutine(gainPopup.TextShowAni3(gainText,0.5f,1,0.5f));
            IsWaitting = true;
        }

        if (IsWaitting)
        {
            time += Time.deltaTime;
            if (time > timer)
            {
                // Resets to zero rather than subtracting timer, so time beyond the threshold in
                // the last frame is dropped.
                time = 0;
                IsWaitting =false;
               
            }
        }

      


    }

    public void SetStudentDisplay(StudentInfo student)
    {
        studentInfo = student;
        StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(student);
        StudentName.text = student.StudentName;
        // Sex values other than the two handled leave the icon sprite as it was.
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
        // Happiness is drawn against a fixed maximum of 100.
        HappinessBar.MoveBar(student.studentValue.GetHappiness(), 100,"心情");
        
    }

    /// <summary>
    /// Re-reads the stored student after a gain, so studentInfo must already have been set by
    /// SitStudent or SetStudentDisplay.
    /// </summary>
    public void UpdateStudentDisplay()
    {
        StudentFavoriteDegree.text = studentInfo.studentValue.GetRelationship().ToString();
        StudentKnowlege.text = studentInfo.studentValue.GetKnowlegeDisplay();
        HappinessBar.MoveBar(studentInfo.studentValue.GetHappiness(), 100, "心情");

    }
    
    /// <summary>
    /// Hides the seat's info display, which is what CheckSitStudent reads to tell whether the seat
    /// is occupied; studentInfo and statCommander keep their values.
    /// </summary>
    public void ClearStudent()
    {
        StudentInfoDisplay.SetActive(false);
    }

    public IEnumerator DoSitStudent(StudentInfo studentInfo)
    {

        // The green highlight stays on for 0.5 seconds around the seating; SitStudentImmidiatly
        // does the same work with no highlight or wait.
        GreenCircle.gameObject.SetActive(true);
        // SitStudent assigns the studentInfo field before InitStudentValue reads it for the
        // starting discipline; the parameter here shadows that field.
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
    /// Zeros the seat's gain totals and takes the starting discipline from the seated student.
    /// </summary>
    void InitStudentValue()
    {
        studentSitValue = new StudentSitValue(0, 0, 0);
        StudentDiscipline = studentInfo.Get初始纪律();

      
    }

    /// <summary>
    /// A fresh StudentStatCommander, holding the opening stat, is created on every seating, which
    /// drops any earlier stat state.
    /// </summary>
    public void SitStudent(StudentInfo studentInfo)
    {
        statCommander = new StudentStatCommander();
        statCommander.NewNewssBeggin();

        this.studentInfo = studentInfo;
        StudentInfoDisplay.SetActive(true);
        SetStudentDisplay(studentInfo);
        HappinessStatName.text = studentInfo.GetCurrentHappinessStat().ToString();
        HappinessDescript.text = studentInfo.GetStudentHappinessStatEffectStr();
    }




    /// <summary>
    /// Returns true and draws a new stat only when the discipline bucket differs from the current
    /// stat's type; the same type keeps the current stat and clears IsChangeCurrentStat.
    /// </summary>
    bool NewNewStudentStatChange()
    {
        StatType nowStatType = GetNowStatType();

        if (nowStatType == statCommander.CurrentStat.statType)
        {
            statCommander.IsChangeCurrentStat = false;
            return false;
        }


        List<StudentStat> statsOfType = new();

        foreach (StudentStat stat in CardSystem.Instantce.StatList)
        {
            if (stat.statType == nowStatType)
            {
                statsOfType.Add(stat);
            }
        }

        // Random.Range with int bounds excludes the upper bound, so every matching stat can be
        // picked; StatList must contain at least one stat of this type or the index is out of
        // range.
        statCommander.CurrentStat = statsOfType[Random.Range(0, statsOfType.Count)];
        statCommander.IsChangeCurrentStat = true;
        return true;


        


    }
    StatType GetNowStatType()
    {


        

        // Integer division truncates toward zero before clamping to -3..2: discipline 12 gives 2,
        // 7 gives 1, -4 and 4 both give 0, -17 gives -3, and 30 is clamped from 6 to 2.
        return (StatType)Mathf.Clamp(StudentDiscipline/5, -3, 2);
        
    }

    /// <summary>
    /// Runs the stat-change coroutine only when NewNewStudentStatChange reports a change; otherwise
    /// it just waits one frame.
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


        yield return null; ;
         



    }

    

    public IEnumerator BehaveBetter()
    {
        



        // The stat commander moves the current stat to a better one, then the same coroutine used
        // by turn-driven changes runs.
        statCommander.ChangeCardStatToBetter();

        yield return StartCoroutine(ChangeStatAnamate());




    }

    public bool CheckSitStudent()
    {


        // Occupied means the info display object is active itself; the state of its parents is not
        // considered.
        return StudentInfoDisplay.activeSelf;
    }

    public void GainKownlege(float i)
    {
        float gain = studentInfo.GainKownlege(i);
        // Rounds to one decimal by formatting and parsing, e.g. 2.46 becomes "2.5" and then 2.5,
        // so the total and the popup use the same figure.
        gain = float.Parse(gain.ToString("f1"));
        studentSitValue.StudentKnowlegeGain += gain;
        ShowTextAnimationStack.Push("知识+"+ gain.ToString());
        UpdateStudentDisplay();
    }

    public void GainRelationship(float i)
    {
        float gain = studentInfo.GainRelationship(i);
        gain = float.Parse(gain.ToString("f1"));
        // Relationship gains are accumulated in StudentEuphoriaGain.
        studentSitValue.StudentEuphoriaGain += gain;
        ShowTextAnimationStack.Push("好感度+" + gain.ToString());
        UpdateStudentDisplay();
    }

    public void GainKownlege(float i, CourseType classType)
    {
        float gain = 0;
        // Maps the course to the knowledge type it trains (数学课 to 运算力, 英语课 to 记忆力, 语文课 to 理解力);
        // any other course leaves gain at 0, and unlike the one-argument overload no popup is
        // queued.
        switch (classType)
        {

            case CourseType.数学课:
               gain = studentInfo.GainKownlege(i, KnowlegeType.运算力);
                break;
            case CourseType.英语课:
                gain = studentInfo.GainKownlege(i, KnowlegeType.记忆力);
                break;


            case CourseType.语文课:
                gain = studentInfo.GainKownlege(i, KnowlegeType.理解力);
                break;




        }
        gain = float.Parse(gain.ToString("f1"));
        studentSitValue.StudentKnowlegeGain += gain;
        UpdateStudentDisplay();
    }











    public void HappinessGain(int value)
    {
        // The student reports the happiness actually applied, which may differ from value, and
        // that amount is what gets totalled and shown.
        int gain = studentInfo.GainHappinessAndNoDisplay(value);
        studentSitValue.StudentHappinessGain += gain;
        // A negative gain carries its own minus sign, so only positives get a "+"; a gain of 0
        // shows as 心情0.
        if(gain > 0)
        {
            ShowTextAnimationStack.Push("心情+" + gain.ToString());
        }
        else
        {
            ShowTextAnimationStack.Push("心情" + gain.ToString());
        }
        UpdateStudentDisplay();
    }

    public void DisciplineChange(int value)
    {
     
    }

    public void DisciplineAutoChange(int timeCount)
    {
       




    }

    void UpdateStatDisplay()
    {

    }

    

    


    public void SayWord(string Content)
    {
        // Each call spawns a separate word bubble as a child of this seat.
        StudentWord studentWord = Instantiate(studentWordPrefabs,transform);
        studentWord.SayStudentWord(Content);

    }

    public void ChangeStudentStat(StatName StatName)
    {
        // Delegates to the stat commander, then calls UpdateStatDisplay as the turn and
        // improvement paths do.
        statCommander.ChangeStudentStat(StatName);
        UpdateStatDisplay();

    }



}
