/*
 * Keeps the shuffled draw pile and the discard pile. ArrangerCardDest replaces the draw pile with
 * a random order of the given cards. GetTheUpperCard takes from the front, and once the draw pile
 * is empty it reshuffles the discards into a new draw pile first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CardDest : MonoBehaviour
{
    public Text RemainCardsText;

    /// <summary>
    /// 牌堆
    /// </summary>
    [HideInInspector]
    public List<Card> CardDestCards = new List<Card>();
    /// <summary>
    /// 弃牌堆
    /// </summary>
    [HideInInspector]
    public List<Card> DropCards = new List<Card>();

    public void ArrangerCardDest(List<Card> Cards){
        // The draw pile is replaced, not added to. The input list is only read.
        CardDestCards.Clear();
        List<int> ints = new List<int>();
        int index = 0;
        foreach(Card c in Cards){
          ints.Add(index);
          index++;
        }
        // Each index is picked exactly once, so every entry appears once, including repeated
        // references to the same Card. For example, with indices [0,1,2], picking 1 leaves [0,2].
        while(ints.Count>0){
            int picked = ints[Random.Range(0,ints.Count)];
            CardDestCards.Add(Cards[picked]);
            // Remove deletes the picked value. The values are unique, so exactly that index leaves
            // the pool.
            ints.Remove(picked);
        }

        UpdateDisplay();
    }

    public void DropCardsAdd(Card card)
    {
        DropCards.Add(card);
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    private void UpdateDisplay()
    {
        // The denominator is a fixed 10, whatever the pile size. Seven cards left show "7/10".
        RemainCardsText.text = CardDestCards.Count + "/10";
    }

    /// <summary>
    /// 获得牌顶的卡
    /// </summary>
    /// <returns></returns>
    public Card GetTheUpperCard()
    {
        if (CardDestCards.Count > 0)
        {
            Card topCard = CardDestCards[0];
            CardDestCards.Remove(CardDestCards[0]);
            UpdateDisplay();
            return topCard;
        }
        else
        {
            // DropCards must be shuffled in before it is cleared; clearing it first would shuffle
            // an empty list. If both piles are empty, the [0] below throws.
            ArrangerCardDest(DropCards);
            DropCards.Clear();
            Card topCard = CardDestCards[0];
            CardDestCards.Remove(CardDestCards[0]);
            UpdateDisplay();
            return topCard;
        }
    }
}
