/*
 * Displays one card in the hand. SetCard fills the texts, loads the art and records the rest
 * height. Update turns the Selectable overlay on or off every frame from
 * CardSystem.IsCardSelectable. A click reaches CardSystem.ClickCard only while that overlay is
 * active. Selecting raises the card and moves its shadow the other way; deselecting lowers the
 * card back to the recorded height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CarDisplay : MonoBehaviour, IPointerClickHandler
{
    private float 移动时间 = 0.2f;
    public Card ThisCard;
    public Text CardNameText;
    public Text CardEffectText;
    public Text CostText;
    public Image CarImg;
    public GameObject Selected;
    public CanvasGroup Selectable;
    private float OriginY;
    private float moveSpeed = 0.06f;//UI物体移动的速率
    public Transform Shadow;
    [HideInInspector]
    public bool SelectStat;

    private void Update()
    {
        if (CardSystem.Instantce.IsCardSelectable())
        {
            Selectable.gameObject.SetActive(true);
        }
        else
        {
            Selectable.gameObject.SetActive(false);
        }
    }

    public void SetCard(Card card)
    {
        ThisCard = card;
        CardNameText.text = card.CardName;
        CardEffectText.text = card.CardEffectText;
        // Loads from Resources at "ArtsResources/Cards/" plus the card name, so each sprite file
        // must be named exactly like its card.
        CarImg.sprite = Resources.Load<Sprite>("ArtsResources/Cards/" + card.CardName);
        // The rest height is taken at SetCard time, so the card must sit in its resting place when
        // this is called. MoveDown uses this height as its stop point.
        OriginY = transform.position.y;
        CostText.text = card.Cost.ToString();
    }

    public void SelectActive()
    {
        Selected.gameObject.SetActive(true);
        StartCoroutine(MoveUP());
    }

    IEnumerator MoveUP()
    {
        float time = 0;
        // Each frame moves a fixed 0.06 units, not scaled by time, so the rise depends on frame
        // rate. At 60 fps, 0.2 s is about 12 frames, or roughly 0.72 units.
        while (time < 移动时间)
        {
            transform.Translate(Vector2.up * moveSpeed);
            Shadow.transform.Translate(Vector2.down * moveSpeed*1);
            time += Time.deltaTime;
            yield return null;
        }
        // SelectStat becomes true only after the rise has finished.
        SelectStat = true;
    }

    IEnumerator MoveDown()
    {
        SelectStat = false;
        // Steps down until the first frame where y falls below OriginY, so the card can end up to
        // one 0.06 step under it.
        while (transform.position.y >= OriginY)
        {
            transform.Translate(Vector2.down * moveSpeed);
            Shadow.transform.Translate(Vector2.up * moveSpeed * 1);
            yield return null;
        }
    }

    public void SelectNactive()
    {
        Selected.gameObject.SetActive(false);
        StartCoroutine(MoveDown());
    }

    //按下卡牌的时候
    public void OnPointerClick(PointerEventData data)//点击卡牌
    {
        // The overlay's active state is the one Update keeps in line with CardSystem, so a click
        // made while cards are disabled does nothing.
        if (Selectable.gameObject.activeSelf)
        {
            CardSystem.Instantce.ClickCard(this);
        }
    }
}
