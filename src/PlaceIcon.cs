/*
 * Toggles a map place's selection marker and player marker: ResetThis clears both, SelectThis and
 * CancelThis touch only the selection marker, and PlayerIsHere touches only the player marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaceIcon : MonoBehaviour
{
    public string TargetPlaceName;
    public Vector2 PlaceLocation;
    public GameObject SelectIcon;
    public GameObject CharacterIcon;

    public Button btn;

    public void SelectThis()
    {
        this.SelectIcon.SetActive(true);
    }

    public void CancelThis()
    {
        this.SelectIcon.SetActive(false);
    }

    public void ResetThis()
    {
        this.SelectIcon.SetActive(false);
        CharacterIcon.SetActive(false);
    }

    public void PlayerIsHere()
    {
        CharacterIcon.SetActive(true);
    }
}
