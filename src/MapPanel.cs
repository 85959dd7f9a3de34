/*
 * Travel map. SetMapPanel resets each place icon, rewires its button to SelectPlaceIcon, marks the
 * icon for the current scene's place and labels the transport from the player's movement buff.
 * Selecting another place works out its action-point cost from distance, and GoThere spends that
 * cost and moves the player. The selection, the player's icon and the cost are fields shared by
 * these calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapPanel : MonoBehaviour, IUIPanelOperater
{
    public List<PlaceIcon> PlaceIconList;
    public Text InfomationText;
    public GameObject ActionPointRequireText;

    PlaceIcon CurrentSelectPlaceIcon;
    PlaceIcon PlayerCurrentPlace;
    public UIAnimation MapOption;

    int ActionPointConsum;

    public Text CurrentTransportation;

    public void SetMapPanel()
    {
        SoundManager.Instance.PlayComfirmSound();

        ActionPointConsum = 0;
        CurrentSelectPlaceIcon = null;
        foreach (PlaceIcon i in PlaceIconList)
        {
            i.ResetThis();
            if (i.btn == null)
            {
                // Icons without a Button get one added at runtime. Listeners are cleared first, so
                // repeated calls do not stack handlers.
                i.btn = i.gameObject.AddComponent(typeof(Button)) as Button;
            }
            i.btn.onClick.RemoveAllListeners();
            // Each lambda captures its own icon, because foreach creates a fresh variable on every
            // iteration.
            i.btn.onClick.AddListener(() =>
            {
                SelectPlaceIcon(i);
            });
        }
        foreach (var i in PlaceIconList)
        {
            if (i.TargetPlaceName == GameSceanManager.Instance.CurrentGameScean.PlaceName)
            {
                i.PlayerIsHere();
                PlayerCurrentPlace = i;
            }
        }
        InfomationText.text = "请选择一个目的地";

        // Buff thresholds: exactly 0 is walking, above 0 and below 0.4 is the second-hand bike,
        // and anything else, including negative values, is the better bike.
        if (Player.Instance.buffValue.地图移动消耗 == 0)
        {
            CurrentTransportation.text = "当前交通工具：步行";
        }
        else if (Player.Instance.buffValue.地图移动消耗 > 0 && Player.Instance.buffValue.地图移动消耗 < 0.4)
        {
            CurrentTransportation.text = "当前交通工具：二手自行车，行动力消耗减少-30%";
        }
        else
        {
            CurrentTransportation.text = "当前交通工具：凤凰自行车，行动力消耗减少-60%";
        }
        ActionPointRequireText.SetActive(false);
        StartCoroutine(MapOption.MoveInFixDistance(MoveInDerection.从下, 0.2f, 150));
    }

    public void SelectPlaceIcon(PlaceIcon placeIcon)
    {
        SoundManager.Instance.PlayComfirmSound();

        if (CheckPlaceIcon(placeIcon))
        {
            if (CurrentSelectPlaceIcon != null)
            {
                CurrentSelectPlaceIcon.CancelThis();
            }
            placeIcon.SelectThis();
            CurrentSelectPlaceIcon = placeIcon;

            // 计算行动力消耗为距离的4倍，交通工具BUFF最多使行动力消耗减少60%
            float Distanse = Vector2.Distance(placeIcon.PlaceLocation, PlayerCurrentPlace.PlaceLocation);
            // The buff is clamped to the range 0 to 0.6. For a distance of 10 and a buff of 0.6,
            // the cost is (int)(10 × 每单位距离消耗体力 × 0.4), truncated toward zero.
            float buff = Mathf.Clamp(Player.Instance.buffValue.地图移动消耗, 0, 0.6f);
            ActionPointConsum = (int)(Distanse * AllConst.每单位距离消耗体力 * (1 - buff));

            InfomationText.text = "目的地：" + placeIcon.TargetPlaceName;
            ActionPointRequireText.SetActive(true);
            ActionPointRequireText.GetComponentInChildren<Text>().text = "-" + ActionPointConsum.ToString();
        }
    }

    private bool CheckPlaceIcon(PlaceIcon placeIcon)
    {
        // Clicking the current choice again, or the player's own place, is ignored; the previous
        // selection and cost are kept.
        if (placeIcon == CurrentSelectPlaceIcon || placeIcon == PlayerCurrentPlace)
        {
            return false;
        }
        return true;
    }

    public void GoThere()
    {
        SoundManager.Instance.PlayComfirmSound();
        if (CheckGoThere())
        {
            GameSceanManager.Instance.MovePlaceOutside(CurrentSelectPlaceIcon.TargetPlaceName);

        }
    }

    private bool CheckGoThere()
    {
        if (CurrentSelectPlaceIcon != null)
        {

            // The move goes ahead only when a destination is selected and TryConsumAction accepts
            // its cost.
            if (Player.Instance.TryConsumAction(ActionPointConsum))
            {
                return true;
            }
        }

        return false;
    }

    public void CloseAndDestroy()
    {
        StartCoroutine(MapOption.FadeOut(0.3f));
        // Destruction waits 0.3 s for the fade to finish; Invoke finds the method by its name
        // string.
        Invoke("Destroythis", 0.3f);
    }

    private void Destroythis()
    {
        Destroy(this.gameObject);
    }

}
