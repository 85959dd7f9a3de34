/*
 * Rewrites its text every frame from Player's action points or money, chosen by displayType; other
 * types leave the text as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLabel : MonoBehaviour
{
    public DisplayType displayType;

    public Text DisplayText;

    private void Update()
    {
        Display();
    }

    void Display()
    {
        switch (displayType)
        {
            case DisplayType.ActionPoint:
                DisplayText.text = Player.Instance.ActionPoint.ToString();
                break;
            case DisplayType.Money:
                DisplayText.text = Player.Instance.Money.ToString();
                break;

        }

    }
}
