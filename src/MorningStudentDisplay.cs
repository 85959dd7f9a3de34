/*
 * A student card. SetMorningStudentDisplay fills the portrait, name, sex icon, relationship,
 * knowledge and happiness from a StudentInfo and keeps that StudentInfo. A pointer click runs the
 * SetClickAction callback while select mode is on; otherwise it plays a sound and opens that
 * student's detail view. ActiveThis and CancleThis toggle a highlight circle together with
 * IsActive.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MorningStudentDisplay : MonoBehaviour, IPointerClickHandler
{

    public Image StudentPortrait;
    public Text StudentName;
    public Image StudentSexIcon;

    public Text StudentFavoriteDegree;
    public Text StudentKnowlege;

    public DisplayBar HappinessBar;
    public Text HappinessStatText;
    public Text HappinessEffectText;

    public Sprite BoyIcon;
    public Sprite GirlIcon;

    /// <summary>
    /// Mirrors whether Circle is shown; within this class only ActiveThis and CancleThis change it.
    /// </summary>
    public bool IsActive;
    public GameObject Circle;

    [HideInInspector]
    public bool IsSelectStudent;

    public System.Action ClickAction;

    public StudentInfo student;
    public void SetMorningStudentDisplay(StudentInfo student)
    {
        this.student = student;
        StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(student);
        StudentName.text = student.StudentName;
        // A sex other than 男 or 女 leaves the icon sprite as it was.
        switch (student.sex)
        {
            case Sex.男:
                StudentSexIcon.sprite = BoyIcon;
                break;
            case Sex.女:
                StudentSexIcon.sprite = GirlIcon;
                break;
            default:
                break;
        }

        StudentFavoriteDegree.text = student.studentValue.GetRelationship().ToString();
        StudentKnowlege.text = student.studentValue.GetKnowlegeDisplay();

        // Happiness is drawn against a maximum of 100.
        HappinessBar.MoveBar(student.studentValue.GetHappiness(), 100, "心情");
        HappinessStatText.text = student.GetCurrentHappinessStat().ToString();
        HappinessEffectText.text = student.GetStudentHappinessStatEffectStr();
    }

    public void SetClickAction(System.Action action)
    {
        ClickAction = action;
    }

    public void SetSelectStudentMode()
    {
        IsSelectStudent = true;
    }

    public void CancleSelectStudentMode()
    {
        IsSelectStudent = false;
    }

    public void ClickThis()
    {
        // In select mode a null callback makes the click do nothing, with no sound. The detail
        // view opens only outside select mode.
        if (IsSelectStudent)
        {
            if (ClickAction != null)
            {
                ClickAction();
            }
        }
        else
        {
            SoundManager.Instance.PlayComfirmSound();
            UIPanelManager.Instantce.ShowSingleStudentDetail(student);
        }
    }
    public void ActiveThis()
    {
        Circle.SetActive(true);
        IsActive = true;
    }

    public void CancleThis()
    {
        Circle.SetActive(false);
        IsActive = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ClickThis();
    }
}
