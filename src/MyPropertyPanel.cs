/*
 * Each time the panel is enabled, it fills the fame line and four property rows from Player. The
 * price bonus is Fame × AllConst.名声提高售价率 × 100, shown as a percent. Rows are filled by fixed
 * index, so playerPropertyDisplayList needs at least four entries, in the order 教, 农, 渔, 厨.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MyPropertyPanel : MonoBehaviour
{
    public List<PlayerPropertyDisplay> playerPropertyDisplayList;

    public Text FameText;
    private void SetMyPropertyDisplayPanel()
    {
        FameText.text = "名声：" + Player.Instance.Fame + "  出售物品的价格提高"+ Player.Instance.Fame*AllConst.名声提高售价率*100f+"%";
        playerPropertyDisplayList[0].SetPlayerPropertyDisplay(Player.Instance.GetPlayerProperty(PlayerPropertyType.教));
        playerPropertyDisplayList[1].SetPlayerPropertyDisplay(Player.Instance.GetPlayerProperty(PlayerPropertyType.农));
        playerPropertyDisplayList[2].SetPlayerPropertyDisplay(Player.Instance.GetPlayerProperty(PlayerPropertyType.渔));
        playerPropertyDisplayList[3].SetPlayerPropertyDisplay(Player.Instance.GetPlayerProperty(PlayerPropertyType.厨));
    }

    private void OnEnable()
    {
        SetMyPropertyDisplayPanel();
    }
}
