/*
 * Shows a received letter's envelope and opens the letter panel when clicked. SetEnvelope must run
 * first to store the letter and reset isShowLetter. A click swaps to the opened sprite and, after
 * 0.3 seconds, hands the letter to LetterPanel once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Envelope : MonoBehaviour,IPointerClickHandler
{
    public Text SenderText;
    public Letter ThisLetter;
    public LetterPanel letterPanel;
    public Text PlayerNameText;
    public Image img;
    public Sprite Opened;
    public Sprite UnOpened;
    public UIAnimation Animator;
    bool isShowLetter;

    public void SetEnvelope(Letter letter)
    {
        SoundManager.Instance.PlaySound("拆信封", 0.3f);
        isShowLetter =false;
        gameObject.SetActive(true);
        ThisLetter = letter;
        PlayerNameText.text = Player.Instance.PlayerName+ "（收）";
        SenderText.text = letter.Writer+"（寄）";
        StartCoroutine(Animator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 150));
    }

    public void OnPointerClick(PointerEventData EventData)
    {
        img.sprite = Opened;
        SoundManager.Instance.PlaySound("拆信封", 0.3f);
        // Repeated clicks schedule more calls, but isShowLetter lets only the first open the
        // panel.
        Invoke("OpenThisLetter",0.3f);
    }

    void OpenThisLetter()
    {
        if (isShowLetter == false)
        {
            letterPanel.ShowLetterContent(ThisLetter);
            isShowLetter = true;
        }
    }
    /// <summary>
    /// Restores the closed sprite but leaves isShowLetter set, so the letter opens again only after
    /// another SetEnvelope.
    /// </summary>
    public void CloseEnvelope()
    {
        SoundManager.Instance.PlaySound("拆信封", 0.3f);
        img.sprite = UnOpened;
    }
}
