/*
 * Every frame, writes one value chosen by informType into a world-space TextMesh: a named
 * character's relationship, or the count of today's letters or notes.
 */
using UnityEngine;

public class ShowGameSceanImformation : MonoBehaviour
{
    public GameObject TargetObject;
    public TextMesh TargetText;
    public string CharacterName;
    public ShowGameSceanInformType informType;
    void Update()
    {
        ShowInform();
    }

    void ShowInform()
    {
        switch (informType)
        {
            // CharacterName must match a character known to CharacterManager. Its relationship
            // value is written with ToString.
            case ShowGameSceanInformType.好感度:
                TargetText.text = CharacterManager.Instance.GetCharacter(CharacterName).GetRelationship.ToString();
                break;
            case ShowGameSceanInformType.今日信件数量:
                // For both counts, an empty collection hides TargetObject instead of writing 0.
                // Nothing in this class activates it again, so it stays hidden even if the count
                // later rises.
                if (DialogeManeger.Instance.TodayLettersStack.Count > 0)
                {
                    TargetText.text = DialogeManeger.Instance.TodayLettersStack.Count.ToString();
                }
                else
                {
                    TargetObject.SetActive(false);
                }
                break;
            case ShowGameSceanInformType.今日笔记数量:
                if (DialogeManeger.Instance.TodayNoteList.Count > 0)
                {
                    TargetText.text = DialogeManeger.Instance.TodayNoteList.Count.ToString();
                }
                else
                {
                    TargetObject.SetActive(false);
                }
                break;
            // Any other informType leaves the text unchanged.
            default:
                break;
        }
    }
}
