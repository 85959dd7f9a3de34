/*
 * Shows a list of events one after another in a box, with a counter like "2 / 3". For each event
 * the box fades in, types the event text and waits for the continue button before going on. After
 * the last event it fades out and deactivates itself. Two flags stop the button from advancing
 * before the text has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public struct RewardAndEventBoxSingleDisplay
{
    public RewardAndEventBoxEventType eventType;
    public string EventString;

    public RewardAndEventBoxSingleDisplay(RewardAndEventBoxEventType rewardAndEventBoxEventType,string EventString)
    {
        this.eventType = rewardAndEventBoxEventType;
        this.EventString = EventString;
    }
}

public class RewardAndEventBox : MonoBehaviour
{
    public TextManager Content;
    
    public Button ContinueBtn;

    public Text EventCountText;

    [SerializeField]
    UIAnimation uianimator;

    /// <summary>
    /// IsOkToContinue ends the wait for the current event; IsOkToClickBtn gates Continue so that
    /// clicks during the fade-in or typing are ignored.
    /// </summary>
    private bool IsOkToContinue;
    private bool IsOkToClickBtn;

    public IEnumerator ShowEventAndReward(List<RewardAndEventBoxSingleDisplay> EventList)
    {
        gameObject.SetActive(true);
        int i = 1;
        foreach (RewardAndEventBoxSingleDisplay Event in EventList)
        {
            // Every event wires the button to Continue; only the last one reads "了解".
            ContinueBtn.onClick.RemoveAllListeners();
            ContinueBtn.onClick.AddListener(() =>
            {
                Continue();
            });
            if (i == EventList.Count)
            {
                ContinueBtn.GetComponentInChildren<Text>().text = "了解";
            }
            else
            {
                ContinueBtn.GetComponentInChildren<Text>().text = "继续";
            }
          


            Content.ClearAllText();
            // i starts at 1, so the third of five events shows "3 / 5".
            EventCountText.text = i + " / " + EventList.Count;
            IsOkToClickBtn = false;
            IsOkToContinue = false;
            yield return StartCoroutine(uianimator.FadeIn(0.3f));

            switch (Event.eventType)
            {
                // Only string events write text; other event types show an empty box.
                case RewardAndEventBoxEventType.StringEvent:
                    yield return StartCoroutine(Content.DoText(Event.EventString, 0.02f));
                    break;
            }

            IsOkToClickBtn = true;

            // Checks once per frame until Continue sets the flag.
            while (!IsOkToContinue)
            {
                yield return null;
            }


            i++;
        }
        
        yield return StartCoroutine(uianimator.FadeOut(0.3f));
        gameObject.SetActive(false);
    }


    private void Continue()
    {
        if (IsOkToClickBtn)
        {
            IsOkToContinue = true;
        }
    }
}
