/*
 * Drives the after-class screen. It fills the student displays, shows the introduction, and lets
 * the player arrange a talk with one student or a lesson for two or more. Choosing either disables
 * the activity buttons and slides the options away. It then makes every display selectable and
 * fades in a confirmation board. The click handlers fill CurrentSelectStudent, which
 * ComfirmStudentActiviy checks against the costs before starting the activity. Cancelling leaves
 * selection mode, fades the board out and slides the options back before the buttons work again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AfterClass : MonoBehaviour
{
    public List<MorningStudentDisplay> StudentList;
    public UIAnimation Options;
    public UIAnimation SelectStudentComfirm;

    public List<Button> ActivityButtons;

    private AfterClassActivity CurrentSelectActivity;

    /// <summary>
    /// Fills the displays in order from GameManager's student list. StudentList must be at least as
    /// long as that list; any extra displays keep what they showed before.
    /// </summary>
    public void SetAfterClass()
    {

        gameObject.SetActive(true);



        int i = 0;
        foreach (var studentInfo in GameManager.Instance.StudentList)
        {
            StudentList[i].SetMorningStudentDisplay(studentInfo);
            i++;
        }
    }

    public void ShowOptions()
    {
        // Only on the first day of the first year: a dialogue, then the tutorial panel, then 3 作业本
        // and 4 活动器材 are granted. The game is saved again so the save includes them.
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.第一年第一天))
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "似乎第一堂课的效果还不错嘛。；现在距离放学还有一点时间，看看接下来的时间怎么安排。", "我", () =>
            {
                UIPanelManager.Instantce.ShowInductionPanel(
                    "现在是课外活动时间，你可以选择安排" +
                    "各种活动内容！；" +
                    "和同学交谈可以极大提高同学的心情。；" +
                    "消耗物品，给同学们补课可以提高他们的知识。；" +
                    "消耗物品，进行课外活动可以提高所有人的心情。；" +
                    "自由活动则什么都不干，直接放学，可以省下很多体力。；" +
                    "那么，送你一些课外活动的消耗品，由你来安排吧！", () =>
                     {
                         InventoryManager.Instance.GainGoodAndDisplay("作业本", 3);
                         InventoryManager.Instance.GainGoodAndDisplay("活动器材", 4);
                         DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "哇，讲台的抽屉里居然有好多好东西唉，这就是前人留下来的宝藏吗？", "我", null);
                         GameManager.Instance.AfterClassSave();
                     });
            });
        }
        else
        {
            // On later days the short line shows only until it has been seen once. The key is
            // added in the callback, so it is recorded only after the dialogue finishes.
            if (!GameManager.Instance.HasTalkList.Contains("下课后对话"))
            {
                DialogeManeger.Instance.ShowDialogue(WordType.Myword, "距离放学还有一点时间，看看接下来的时间怎么安排。", "我", () => 
                {
                    GameManager.Instance.HasTalkList.Add("下课后对话");
                });
            }
        }
        // Saves on every call, whichever branch ran.
        GameManager.Instance.AfterClassSave();
    }
    public void ShowLoadGame()
    {
        DialogeManeger.Instance.ShowDialogue(WordType.Myword, "额，好像一不小心打了个盹，刚刚下课呢，现在应该和同学们做点什么课外活动呢？", "我", () =>
        {
            SoundManager.Instance.PlaySound("出现声", 0.5f);
            // After the dialogue, checks the yearly gift for the after-class save point.
            GameManager.Instance.CheckEverYearGift(SaverPoint.AfterClass);
        });
    }


    public void FreeActivity()
    {
        SoundManager.Instance.PlayComfirmSound();
        UIPanelManager.Instantce.FreeActivity();
    }

    public OutsideActivityPanel activityPanel;
    public void SelectOutsideActivity()
    {
        SoundManager.Instance.PlayComfirmSound();
        activityPanel.SetOutsideActivityPanel();
    }

    public void SelectChattingTarget()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoSelectChattingTarget());
    }

    IEnumerator DoSelectChattingTarget()
    {
        // Drops entries left over from an earlier cancelled selection, since cancelling does not
        // clear this list.
        CurrentSelectStudent.Clear();
        // The buttons stay disabled until DoCancleSelectStudent re-enables them, so a second
        // selection cannot start meanwhile.
        foreach (var button in ActivityButtons)
        {
            button.interactable = false;
        }
        yield return StartCoroutine(Options.MoveOutFixDistance(MoveInDerection.从下, 0.3f, 250f));
        // Shows a cost of -10 and a single-student prompt. A talk consumes no goods, so the goods
        // box is hidden.
        SelectStudentComfirm.GetComponent<SelectStudentComfirmBoard>().SetSelectStudentComfirmBoard("谈话", "通过和学生谈话，增进感情，解决学生遇到的一些实际问题。", "-" + 10.ToString(), "请选择一名学生");
        SelectStudentComfirm.GetComponent<SelectStudentComfirmBoard>().GoodConsumBox.SetActive(false);
        CurrentSelectActivity = AfterClassActivity.谈话;
        foreach (var display in StudentList)
        {
            display.SetSelectStudentMode();
            display.CancleThis();
            // Single selection: each click deselects every listed student and leaves only this
            // display in the list.
            display.SetClickAction(() =>
            {
                SoundManager.Instance.PlayComfirmSound();
                foreach (var selected in CurrentSelectStudent)
                {
                    selected.CancleThis();
                }
                CurrentSelectStudent.Clear();
                CurrentSelectStudent.Add(display);
                display.ActiveThis();
            });
        }

        yield return StartCoroutine(SelectStudentComfirm.FadeIn(0.3f));
    }

    public void SelectLessonsTarget()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoSelectLessonsTarget());
    }


    IEnumerator DoSelectLessonsTarget()
    {
        // Without at least one 作业本 the buttons and options stay as they are; only a dialogue is
        // shown.
        if (InventoryManager.Instance.ContainGood("作业本", 1) == false)
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "给孩子们补课需要消耗作业本啊，可是我好像没有多余的作业本。。；下次准备好作业本再进行补课吧。", "我", null);
            yield break;
        }
        else
        {
            CurrentSelectStudent.Clear();

            foreach (var button in ActivityButtons)
            {
                button.interactable = false;
            }
            yield return StartCoroutine(Options.MoveOutFixDistance(MoveInDerection.从下, 0.3f, 250f));

            // The cost is shown per student, and the goods box shows the current 作业本 stock.
            SelectStudentComfirm.GetComponent<SelectStudentComfirmBoard>().SetSelectStudentComfirmBoard("补课", "补课能让同学们获取更多知识，但是需要消耗作业本。必须选择两名以上学生。", "-" + 5.ToString() + "每人", "请选择至少2名学生");
            SelectStudentComfirm.GetComponent<SelectStudentComfirmBoard>().ShowGoodConsumBox(InventoryManager.Instance.GetInventory("作业本"));
            CurrentSelectActivity = AfterClassActivity.补习;
            foreach (var display in StudentList)
            {
                display.SetSelectStudentMode();
                display.CancleThis();
                // Toggles this display in or out of the selection and sets the board's goods count
                // to the new size. For example, three selected shows 3 作业本 to use.
                display.SetClickAction(() =>
                {
                    SoundManager.Instance.PlayComfirmSound();
                    if (display.IsActive == true)
                    {
                        display.CancleThis();
                        CurrentSelectStudent.Remove(display);
                        SelectStudentComfirm.GetComponent<SelectStudentComfirmBoard>().SetGoodConsumNum(CurrentSelectStudent.Count);
                    }
                    else
                    {
                        display.ActiveThis();
                        CurrentSelectStudent.Add(display);
                        SelectStudentComfirm.GetComponent<SelectStudentComfirmBoard>().SetGoodConsumNum(CurrentSelectStudent.Count);
                    }



                });
            }

            yield return StartCoroutine(SelectStudentComfirm.FadeIn(0.3f));
        }
    }

    /// <summary>
    /// The selected displays, shared by the click handlers and ComfirmStudentActiviy. In talk mode
    /// it holds at most one.
    /// </summary>
    private List<MorningStudentDisplay> CurrentSelectStudent = new List<MorningStudentDisplay>();



    public void ComfirmStudentActiviy()
    {
        SoundManager.Instance.PlayComfirmSound();
        switch (CurrentSelectActivity)
        {
            case AfterClassActivity.谈话:
                if (CurrentSelectStudent.Count == 0)
                {
                    UIPanelManager.Instantce.ShowGlobalMessage("请先选择一名学生！");
                    return;
                }
                else
                {
                    // The first (and only) selected student goes to the chat panel.
                    UIPanelManager.Instantce.ChatWithStudent(CurrentSelectStudent[0].student);
                }
                break;
            case AfterClassActivity.补习:
                if (CurrentSelectStudent.Count < 2)
                {
                    UIPanelManager.Instantce.ShowGlobalMessage("请先选择至少两名学生！");
                    return;
                }
                else
                {
                    // A lesson needs 5 action points per student (3 students need 15) and one 作业本
                    // per student. LoseGood returns false when there are too few, which shows the
                    // shortage message instead of the lesson.
                    if (Player.Instance.ActionPoint >= CurrentSelectStudent.Count * 5)
                    {
                        if (InventoryManager.Instance.LoseGood("作业本", CurrentSelectStudent.Count))
                        {
                            List<StudentInfo> students = new List<StudentInfo>();
                            foreach (var display in CurrentSelectStudent)
                            {
                                students.Add(display.student);
                            }
                            SoundManager.Instance.MusicBegginAndFadeOut("在黑板上写字的声音", 0.7f, 4);
                            UIPanelManager.Instantce.GiveStudentLesson(students);
                        }
                        else
                        {
                            UIPanelManager.Instantce.ShowGlobalMessage("所需物品不足！");
                        }

                    }
                    else
                    {
                        UIPanelManager.Instantce.ShowGlobalMessage("体力不足！");
                    }

                }
                break;
            default:
                // Reached for any activity value other than talk or lesson.
                Debug.LogError("SomethingWrong");
                break;
        }


    }

    public void CancleSeletStudent()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(DoCancleSelectStudent());
    }

    IEnumerator DoCancleSelectStudent()
    {
        // Leaves selection mode on every display before the board fades. CurrentSelectStudent
        // keeps its entries until the next selection starts.
        foreach (var display in StudentList)
        {
            display.CancleSelectStudentMode();
            display.CancleThis();
        }
        yield return StartCoroutine(SelectStudentComfirm.FadeOut(0.3f));
        // Slides in from 200 units below: the move out put the panel back at its origin as it hid
        // it, so it ends where it began.
        yield return StartCoroutine(Options.MoveInFixDistance(MoveInDerection.从下, 0.3f, 200f));

        // The buttons come back only after both animations have finished.
        foreach (var button in ActivityButtons)
        {
            button.interactable = true;
        }



    }
}
