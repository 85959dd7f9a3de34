/*
 * Pages through the day's notes in DialogeManeger.Instance.TodayNoteList, with CurrentNodeCount as
 * the shared zero-based index. ShowTodayNode resets the index and slides the panel in, and
 * NextNote and LastNote step it. Each of them copies the note at that index into Content and
 * Sender, then calls UpdateDisplay to refresh the counter and the button visibility.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotePanel : MonoBehaviour
{
    public Text Content;
    public Text Sender;
    [HideInInspector]
    public int CurrentNodeCount;

    public GameObject NextOneBtn;
    public GameObject LastOnBtn;
    public GameObject CloseBtn;
    public UIAnimation Animator;
    public Text DelegateCountText;

    public void ShowTodayNode()
    {
        // Always restarts at the first note; the board is opened only on a day with notes (its icon is hidden otherwise).
        CurrentNodeCount = 0;
        Content.text = DialogeManeger.Instance.TodayNoteList[CurrentNodeCount].Content;
        Sender.text = DialogeManeger.Instance.TodayNoteList[CurrentNodeCount].Sender;

        UpdateDisplay();

        StartCoroutine(Animator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 200));
    }

    void UpdateDisplay()
    {
        // Shows a one-based position, e.g. index 1 of 5 notes gives "(委托：2/5)".
        DelegateCountText.text = "(委托：" + (CurrentNodeCount + 1).ToString()+"/" + DialogeManeger.Instance.TodayNoteList.Count.ToString()+")";

        NextOneBtn.SetActive(false);
        LastOnBtn.SetActive(false);
        // Next stays hidden on the last note: with 5 notes, index 3 shows it (4 > 3) and index 4
        // hides it. NextNote and LastNote do not check the index, so this visibility keeps the
        // index inside the list.
        if (DialogeManeger.Instance.TodayNoteList.Count - 1 > CurrentNodeCount)
        {
            NextOneBtn.SetActive(true);
        }
        if (CurrentNodeCount > 0)
        {
            LastOnBtn.SetActive(true);
        }
    }

    public void NextNote()
    {
        CurrentNodeCount++;
        Content.text = DialogeManeger.Instance.TodayNoteList[CurrentNodeCount].Content;
        Sender.text = DialogeManeger.Instance.TodayNoteList[CurrentNodeCount].Sender;

        UpdateDisplay();
    }
    
    public void LastNote()
    {
        CurrentNodeCount--;
        Content.text = DialogeManeger.Instance.TodayNoteList[CurrentNodeCount].Content;
        Sender.text = DialogeManeger.Instance.TodayNoteList[CurrentNodeCount].Sender;

        UpdateDisplay();
    }

    public void CloseThis()
    {
        Destroy(this.gameObject);
    }
}
