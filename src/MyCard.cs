/*
 * Manages the player's hand of card views. MyCardList holds the shown CarDisplay objects,
 * ActionPoint holds the budget, and coroutines animate cards being drawn, played and discarded.
 * DoPlayCard and GetNewCard each set a busy flag while they run, and IsCardEnable returns true
 * only when neither flag is set, so callers can gate input on it. Playing a card charges its cost,
 * removes it, adds it to CardSystem's drop pile, lifts and fades it, shifts the later cards down
 * one CardPos slot, and then starts CardSystem.PlayCard. During the player's turn, Update pulses
 * the highlight of each affordable card every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MyCard:MonoBehaviour
{
    /// <summary>
    /// Cards currently in the hand. GetNewCard adds a card only after its fly-in ends. CardMove
    /// assumes the list is in slot order and that each card sits under a CardPos.
    /// </summary>
    [HideInInspector]
    public List<CarDisplay> MyCardList = new List<CarDisplay>();

    /// <summary>
    /// One pulse value shared by every affordable card, so they all blink in step. It bounces
    /// between 0 and 1.
    /// </summary>
    public float Alpha = 1;

    /// <summary>
    /// Remaining points, shown with a "min" suffix. ActionPointRecover sets it and ClassHourComsum
    /// subtracts from it.
    /// </summary>
    private int ActionPoint = 0;

    public int GetActionPoint { get { return ActionPoint; } }
    public Vector2 OriginPos;

    public float OriginY;

    public float Gap;

    public GameObject CardPrefabs;

    public float NewCardStartPos;

    public float Speed;


    public float CarMoveSpeed;

    [HideInInspector]
    public CarDisplay CurrentSelect;

    /// <summary>
    /// True only while no play or draw animation is running. The end of DoPlayCard clears one flag
    /// and the end of GetNewCard clears the other.
    /// </summary>
    public bool IsCardEnable()
    {
        if (!IsCardOperating && !IsGettingNewCard)
        {
            return true;
        }
        return false;
    }
    private void Update()
    {
        // The pulse only advances on the player's turn. At other times each card keeps the alpha
        // it last had.
        if (CardSystem.Instantce.IsPlayerTurn)
        {
            SelectableCarAnimate();
        }
    }

    /// <summary>
    /// Hand slots. GetCardPos returns the first slot whose CardPosNum matches a number, or null if
    /// none does.
    /// </summary>
    public List<CardPos> CardPosList;

    public int MyCardLImit;

    public Text ActionPointDisplay;

    public void ActionPointRecover()
    {
        // Sets the budget to a fixed 90 instead of adding to it, so unspent points do not carry
        // over.
        ActionPoint = 90;
        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        ActionPointDisplay.text = ActionPoint.ToString()+"min";
    }

    /// <summary>
    /// Subtracts a card's cost from ActionPoint and notifies the class atmosphere for each whole
    /// 4-point block crossed.
    /// </summary>
    public void ClassHourComsum(int value)
    {
        int before= ActionPoint;

        ActionPoint -= value;

        // Counts crossed blocks with integer division. Spending 10 from 90 gives 90/4 - 80/4 = 22
        // - 20 = 2, so CLassAtmosphereChangeByTime(2) is called. Spending 1 from 90 gives 22 - 22
        // = 0, so there is no call.
        if (before/4-ActionPoint/4>0)
        {
            CardSystem.Instantce.classAtmosphere.CLassAtmosphereChangeByTime( before / 4 - ActionPoint / 4);
        }
        UpdateDisplay();
    }

    /// <summary>
    /// Plays a card by sliding the following cards along x instead of moving them between CardPos
    /// slots. It does not set IsCardOperating.
    /// </summary>
    public IEnumerator OldDoPlayCard(CarDisplay carDisplay)
    {      
        ClassHourComsum(carDisplay.ThisCard.Cost);

        // Collects every card after the played one, in hand order. These cards fill the gap it
        // leaves.
        List<CarDisplay> MoveList = new List<CarDisplay>();
        bool IsFind = false;
        foreach (var card in MyCardList)
        {
            if (IsFind)
            {
                MoveList.Add(card);
            }
            if (carDisplay==card)
            {
                IsFind = true;
            }
        }
        MyCardList.Remove(carDisplay);

        CardSystem.Instantce.DropCardsAdd(carDisplay.ThisCard);

        float CurrentCardLocalPositionX = carDisplay.transform.localPosition.x;

        float Delta = 0;
        float Height = carDisplay.GetComponent<RectTransform>().sizeDelta.y;

        // Raises the card by CarMoveSpeed each frame until its local y reaches its own height, so
        // the distance is measured from local y 0.
        while (Delta < Height)
        {
            carDisplay.transform.Translate(Vector2.up*CarMoveSpeed);
            Delta = carDisplay.transform.localPosition.y;
            yield  return null;
        }
       StartCoroutine( carDisplay.GetComponent<UIAnimation>().FadeOutAndDestroy(0.2f));

        if (MoveList.Count> 0)
        {
            Delta = 0;
            // The gap to close is the first following card's x minus the played card's old x. The
            // loop ends when the first following card has moved to within 0.1 of that distance.
            float Wide = MoveList[0].transform.localPosition.x - CurrentCardLocalPositionX;

            float OriginX = MoveList[0].transform.localPosition.x;

            while (Wide-Delta>0.1f)
            {
                foreach (var card in MoveList)
                {
                    card.transform.localPosition = Vector2.MoveTowards(card.transform.localPosition, new Vector2(CurrentCardLocalPositionX, card.transform.localPosition.y), Speed);
                }
                
                Delta = OriginX - MoveList[0].transform.localPosition.x;
                yield return null;
            }
        }

        // The card's effect starts only after both animations finish.
        StartCoroutine(CardSystem.Instantce.PlayCard(carDisplay.ThisCard));
    }

    /// <summary>
    /// Set for the whole of DoPlayCard. IsCardEnable reads it.
    /// </summary>
    private bool IsCardOperating = false;

    /// <summary>
    /// Precondition: carDisplay must be parented under a CardPos.
    /// </summary>
    public IEnumerator DoPlayCard(CarDisplay carDisplay)
    {
        IsCardOperating = true;

        // Reads the slot number before the card is removed, because CardMove needs it to know
        // which slots to shift.
        int index = carDisplay.GetComponentInParent<CardPos>().CardPosNum;

        ClassHourComsum(carDisplay.ThisCard.Cost);
        MyCardList.Remove(carDisplay);

        CardSystem.Instantce.DropCardsAdd(carDisplay.ThisCard);

        float Delta = 0;
        float Height = carDisplay.GetComponent<RectTransform>().sizeDelta.y;

        while (Delta < Height)
        {
            carDisplay.transform.Translate(Vector2.up * CarMoveSpeed);
            Delta = carDisplay.transform.localPosition.y;
            yield return null;
        }
        // The fade-out runs alongside the slot shift rather than before it.
        StartCoroutine(carDisplay.GetComponent<UIAnimation>().FadeOutAndDestroy(0.2f));

        // Waits for CardMove to finish, so the hand is settled before the effect starts.
        yield  return StartCoroutine(CardMove(index));

        StartCoroutine(CardSystem.Instantce.PlayCard(carDisplay.ThisCard));

        // Keeps IsCardOperating set for 0.1 s after the effect coroutine starts, which blocks
        // another play during that window.
        yield return new WaitForSeconds(0.1f);
        IsCardOperating = false;
    }

    /// <summary>
    /// Moves each card whose slot number is above the freed index into consecutive slots, starting
    /// with the freed one. Then it eases every card to local zero. Example: playing slot 2 from
    /// cards in slots 1 to 4 sends card 3 to slot 2, raises index to 3, and sends card 4 to slot 3.
    /// </summary>
    private IEnumerator CardMove(int index)
    {
       
        foreach (var card in MyCardList)
        {
            if (card.GetComponentInParent<CardPos>().CardPosNum>index)
            {
                // SetParent keeps the world position by default. The card therefore gets a local
                // offset inside its new slot, which the loop below animates to zero.
                card.transform.SetParent(GetCardPos(index));
                index++;
            }
        }

       while(!CheckAllCardPos())
        {
            foreach (var card in MyCardList)
            {
                card.transform.localPosition = Vector2.MoveTowards(card.transform.localPosition, Vector2.zero, Speed);
            }

            yield return null;
        }


    }

    /// <summary>
    /// True when every held card is within 0.001 of its parent's origin. An empty hand counts as
    /// settled.
    /// </summary>
    private bool CheckAllCardPos()
    {
        foreach (var card in MyCardList)
        {
            if (Vector2.Distance(card.transform.localPosition, Vector2.zero) > 0.001f)
            {
                return false;
            }
        }


        return true;
    }

    private Transform GetCardPos(int index)
    {
        foreach (var pos in CardPosList)
        {
            if (pos.CardPosNum == index)
            {
                return pos.transform;
            }
        }
        return null;
    }


    /// <summary>
    /// True once the hand holds MyCardLImit cards or more.
    /// </summary>
    public bool IsCardsUptoLimit()
    {
        if (MyCardList.Count>= MyCardLImit)
        {
           return true;
        }
        return false;
    }

    /// <summary>
    /// Spawns the card at NewCardStartPos and slides it left to the x from CaculateNewCardPos. The
    /// loop only runs while the card is right of that target, and the card joins MyCardList after
    /// arriving.
    /// </summary>
    public IEnumerator OldGetNewCard(Card  card)
    {
        GameObject go = Instantiate(CardPrefabs, transform);

        var temDisplay = go.GetComponent<CarDisplay>();

        temDisplay.SetCard(card);
       

        go.transform.localPosition = new Vector2(NewCardStartPos, 0);

        float NewCardPos = CaculateNewCardPos(go.GetComponent<RectTransform>().sizeDelta.x);

        while (go.transform.localPosition.x -NewCardPos >0.1f)
        {
            go.transform.localPosition = Vector2.MoveTowards(go.transform.localPosition, new Vector2(NewCardPos, go.transform.localPosition.y), Speed);
            yield return null;
        }
        MyCardList.Add(temDisplay);

    }
    
    private bool IsGettingNewCard=false;
    /// <summary>
    /// Spawns a card, flies it into the next free slot, and then adds it to the hand.
    /// IsGettingNewCard stays set until it lands.
    /// </summary>
    public IEnumerator GetNewCard(Card card)
    {
        IsGettingNewCard = true;

        GameObject go = Instantiate(CardPrefabs, transform);

        var temDisplay = go.GetComponent<CarDisplay>();

        temDisplay.SetCard(card);


        go.transform.localPosition = new Vector2(NewCardStartPos, 0);
        
        // The slot number is the current count plus one, so with 3 cards held the new card goes to
        // slot 4. The world position is kept, so the card flies from its spawn point to the slot's
        // origin.
        go.transform.SetParent(GetCardPos(MyCardList.Count + 1));

        while (Vector2.Distance(go.transform.localPosition,Vector2.zero) > 0.01f)
        {
            go.transform.localPosition = Vector2.MoveTowards(go.transform.localPosition, Vector2.zero, Speed);
            yield return null;
        }
        // The card is added only after it lands, so IsCardsUptoLimit and the pulse do not see it
        // mid-flight.
        MyCardList.Add(temDisplay);

        IsGettingNewCard = false;

    }

    public void PlayCurrentCard()
    {
        
    }


    /// <summary>
    /// Gives the x just right of the last card: OriginPos.x plus one width and Gap per held card.
    /// Example: OriginPos.x 0, width 100, Gap 10 and 3 cards give 330.
    /// </summary>
    private float CaculateNewCardPos(float wide)
    {
        return OriginPos.x+MyCardList.Count * (wide + Gap);
    }

    /// <summary>
    /// Alpha moves by one third of a second's worth per step and reverses at 0 and 1. It is stepped
    /// once for each affordable card in the loop, so with two such cards it moves two thirds per
    /// second. Cards costing more than ActionPoint get alpha 0.
    /// </summary>
    public void SelectableCarAnimate()
    {
        foreach (var card in MyCardList)
        {
            if (card.ThisCard.Cost<=ActionPoint)
            {
                if (!AlphaGoseUp)
                {
                    Alpha -= Time.deltaTime / 3;
                    card.Selectable.alpha = Alpha;
                    if (Alpha<0)
                    {
                        Alpha = 0;
                        AlphaGoseUp = !AlphaGoseUp;
                    }
                }
                else
                {
                    Alpha += Time.deltaTime / 3;
                    card.Selectable.alpha = Alpha;
                    if (Alpha>1)
                    {
                        Alpha = 1;
                        AlphaGoseUp = !AlphaGoseUp;
                    }
                }
            }
            else
            {
                card.Selectable.alpha = 0;
            }
        }
    }

    /// <summary>
    /// Direction of the shared pulse: false while fading out, true while fading in.
    /// </summary>
    bool AlphaGoseUp=false;

    /// <summary>
    /// Deselects the previous card, highlights the new one and activates CardSystem targeting for
    /// its Card. Selecting the same card again deselects it and then reselects it.
    /// </summary>
    public void SelectMyCard(CarDisplay carDisplay)
    {
        if (CurrentSelect!=null)
        {
            CurrentSelect.SelectNactive();
            carDisplay.SelectActive();
            CardSystem.Instantce.CardTargetActive(carDisplay.ThisCard);
        }
        else
        {
            carDisplay.SelectActive();
            CardSystem.Instantce.CardTargetActive(carDisplay.ThisCard);
        }

        CurrentSelect = carDisplay;
    }

    /// <summary>
    /// Adds every held card to the drop pile first, then slides the hand left for 0.8 s. After that
    /// it destroys the card objects and empties the list.
    /// </summary>
    public IEnumerator DropAllCards()
    { 
        if (MyCardList.Count>0)
        {
            foreach (var card in MyCardList)
            {
                CardSystem.Instantce.DropCardsAdd(card.ThisCard);
            }
            float timer = 0.8f;
            float time = 0;
            while (time<timer)
            {
                time += Time.deltaTime;
                foreach (var card in MyCardList)
                {
                    card.transform.Translate(Vector2.left* CarMoveSpeed *5);
                }
                yield return null;
            }

            for (int i = MyCardList.Count - 1; i >= 0; i--)
            {
                DestroyImmediate(MyCardList[i].gameObject);
            }
        }



        // Clears the list, which still holds references to the destroyed cards, so later loops do
        // not touch them.
        MyCardList.Clear();

    }

    /// <summary>
    /// Same as DropAllCards without the slide: cards go to the drop pile, their objects are
    /// destroyed and the list is cleared in the same frame.
    /// </summary>
    public void DropAllCardsImmidiatly()
    {
        if (MyCardList.Count > 0)
        {
            foreach (var card in MyCardList)
            {
                CardSystem.Instantce.DropCardsAdd(card.ThisCard);
            }

            for (int i = MyCardList.Count - 1; i >= 0; i--)
            {
                DestroyImmediate(MyCardList[i].gameObject);
            }
        }



        MyCardList.Clear();
    }





}
