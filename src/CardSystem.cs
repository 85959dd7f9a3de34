/*
 * Runs the classroom card game as a singleton. Start loads every card from CardsSetting XML,
 * builds the starting deck from OriginCardDest and hands it to CardDest to shuffle, then loads
 * student states from StudentStatSetting into color buckets. DoCardGameBeggin clears the seats,
 * draws three cards and seats the students. ClickCard selects a card on the first click and plays
 * it through MyCard on the second. PlayCard(Card) speaks a line, applies effects through
 * CardActivity, records the card and checks action points. DoEndTurn discards, spends class hours,
 * draws again and clears the temporary buff and action points.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CardSystem : MonoBehaviour
{
    public ClassWordSystem wordSystem;
    public CardActivity cardActivity;
    public MyCard myCard;
    public StudentWrodSystem StudentWordSystem;
    public ClassAtmosphere classAtmosphere;
    public Text ShowTurnLabel;
    public CardDest cardDest;

    [HideInInspector]
    public bool IsPlayerTurn;//是不是我的回合
    /// <summary>
    /// Holds one Card object per definition. Deck entries are references to these objects, so
    /// repeated copies of a card share one instance.
    /// </summary>
    private List<Card> AllCards = new List<Card>();//所有的卡牌
    /// <summary>
    /// 所有已经打出的卡
    /// </summary>
    public List<Card> CardsThatHadPlayed = new List<Card>();
    /// <summary>
    /// 所有在牌堆的卡
    /// </summary>
    public List<Card> CardsInDest = new List<Card>();

    /// <summary>
    /// 所有在手上的卡
    /// </summary>
    public List<Card> CardsInHand = new List<Card>();

    /// <summary>
    /// 牌堆中的卡牌
    /// </summary>
    public List<Card> CardDestCards = new List<Card>();

    /// <summary>
    /// 蓝色状态集合
    /// </summary>
    public List<StudentStat> 蓝Stat = new List<StudentStat>();

    /// <summary>
    /// 绿色状态集合
    /// </summary>
    public List<StudentStat> 绿Stat = new List<StudentStat>();

    /// <summary>
    /// 红色状态集合
    /// </summary>
    public List<StudentStat> 红Stat = new List<StudentStat>();

    /// <summary>
    /// 所有状态
    /// </summary>
    public List<StudentStat> StatList = new List<StudentStat>();

    /// <summary>
    /// 座位
    /// </summary>
    public List<StudentSit> SitList = new List<StudentSit>();

    /// <summary>
    /// Filled in seating order and emptied by ClearSitStudent.
    /// </summary>
    [HideInInspector]
    public List<StudentSit> NoEmptySitList = new List<StudentSit>();//有人的座位

    //初始的卡组
    string[] OriginCardDest = new string[] { "念课文:4", "讲解课文:2", "眼保健操:2", "举个例子:2", "提问:2", "解答:2" };

    //静态单例
    public static CardSystem Instantce;
    public ClassEvent ClassEventPanel;

    /// <summary>
    /// 临时的向上修整
    /// </summary>
    public int TemBuff;
    /// <summary>
    /// 临时的行动点
    /// </summary>
    public int TemActionPoint;

    /// <summary>
    /// 临时增加向上修整
    /// </summary>
    /// <param name="value"></param>
    public void TemBuffGain(int value)
    {
        TemBuff += value;
    }

    /// <summary>
    /// 清空向上修整
    /// </summary>
    public void ClearTemBuff(){
        TemBuff = 0;
    }

    /// <summary>
    /// 临时增加行动点
    /// </summary>
    /// <param name="value"></param>
    public void TemActionPointGain(int value)
    {
        TemActionPoint += value;
    }

    /// <summary>
    /// 清空行动点
    /// </summary>
    public void ClearTemActionPoint()
    {
        TemActionPoint = 0;
    }


    private void Awake()
    {
        // A second CardSystem leaves Instantce pointing at the first and is not removed.
        if(Instantce == null){
            Instantce = this;
        }
    }

    private void Start()
    {
        // LoadCards also shuffles through cardDest, so that reference must be set before Start.
        LoadCards();
        LoadStat();
    }

    /// <summary>
    /// 加载学生状态
    /// </summary>
    private void LoadStat(){
        // Each StudentStat element gives a StatType from its Level attribute. Every Stat below it
        // becomes one StudentStat that shares the parent's first StudentWord node. Enum.Parse
        // throws on names that do not match the enums.
        XmlNodeList statList = GameManager.LoadXml("StudentStatSetting").SelectNodes("descendant::StudentStat");
        foreach(XmlNode Node in statList){
            StatType type = (StatType)System.Enum.Parse(typeof(StatType),((XmlElement)Node).GetAttribute("Level"));
            XmlNodeList statNodes = Node.SelectNodes("descendant::Stat");
            XmlNode WordConst = Node.SelectSingleNode("descendant::StudentWord");
            foreach(XmlNode thisNode in statNodes){
                StatName thisStatName = (StatName)System.Enum.Parse(typeof(StatName),thisNode.SelectSingleNode("./StatName").InnerText);
                string Descript = thisNode.SelectSingleNode("./Descript").InnerText;
                StatColor color = (StatColor)System.Enum.Parse(typeof(StatColor),thisNode.SelectSingleNode("./StatColor").InnerText);
                StudentStat temStat = new StudentStat{statType = type,StatName = thisStatName,Descript = Descript, statColor = color,StudentWordNode = WordConst};
                // A color other than 红, 绿 or 蓝 lands only in StatList.
                switch(color){
                    case StatColor.红:
                        红Stat.Add(temStat);
                        break;
                    case StatColor.绿:
                        绿Stat.Add(temStat);
                        break;
                    case StatColor.蓝:
                        蓝Stat.Add(temStat);
                        break;
                }
                StatList.Add(temStat);
            }
        }
    }

    /// <summary>
    /// 顺带加载卡牌数据
    /// </summary>
    private void LoadCards()
    {

        //卡牌加载，全加载进去
        XmlNodeList cardsNode = GameManager.LoadXml("CardsSetting").SelectNodes("descendant::Card");
        // Every child element read below must exist; a missing one makes InnerText throw. Content
        // nodes anywhere under the card become CardWords, in document order.
        foreach(XmlNode Node in cardsNode){
            string thisName = ((XmlElement)Node).GetAttribute("CardName");
            string thisDescription = Node.SelectSingleNode("./CardDiscript").InnerText;
            string thisEffectText = Node.SelectSingleNode("./CardEffectText").InnerText;
            string thisEffect = Node.SelectSingleNode("./ CardEffect").InnerText;
            int thisCost = int.Parse(Node.SelectSingleNode("./CardCost").InnerText);
            string thisCardCondtition = Node.SelectSingleNode("./CardCondition").InnerText;
            StatColor thisTagetColor = (StatColor)System.Enum.Parse(typeof(StatColor),Node.SelectSingleNode("./TargetColor").InnerText);

            XmlNodeList WordNode = Node.SelectNodes("descendant::Content");  
            string[] thisEffectWords = new string[WordNode.Count];
            XmlNode thisStudentWords = Node.SelectSingleNode("./StudentWords");
            int c = 0;
            foreach(XmlNode contNode in WordNode){
                thisEffectWords[c] = contNode.InnerText;
                c++;
            }
            Card thisCard = new Card{CardName = thisName,CardDescription = thisDescription,CardEffectText = thisEffectText,
            CardEffect = thisEffect,Cost = thisCost,TagetColor = thisTagetColor,CardWords = thisEffectWords,StudentWords = thisStudentWords,CardCondition = thisCardCondtition};
            AllCards.Add(thisCard);
        }

        //摆放牌组（这个牌组是写死的）
        for(int i = OriginCardDest.Length-1;i>=0;i--){
            // Splits on an ASCII colon, unlike the full-width separators used inside CardEffect.
            string[] nameAndCount = Regex.Split(OriginCardDest[i],":");//把字符串按冒号切分开
            foreach(Card temCard in AllCards)
            {
                Debug.Log(nameAndCount[0]);
                if(temCard.CardName == nameAndCount[0]){
                    for(int num = 1;num<=int.Parse(nameAndCount[1]);num++){
                        CardDestCards.Add(temCard);
                    }
                }
            }
        }
        cardDest.ArrangerCardDest(CardDestCards);
    }


    /// <summary>
    /// 检查是否一张卡各个牌组
    /// </summary>
    /// <param name="type">检查的牌组类型</param>
    /// <param name="ChardName">检查的卡名</param>
    /// <returns></returns>
    public bool CheckCard(CheckCardType type, string ChardName)
    {
        // A linear search by name in the chosen list. A type not handled here returns false.
        switch (type)
        {
            case CheckCardType.HadPlayed:
                foreach (Card c in CardsThatHadPlayed)
                {
                    if (c.CardName == ChardName)
                    {
                        return true;
                    }
                }
                return false;
            case CheckCardType.InDest:
                foreach (Card c in CardsInDest)
                {
                    if (c.CardName == ChardName)
                    {
                        return true;
                    }
                }
                return false;
            case CheckCardType.InHand:
                foreach (Card c in CardsInHand)
                {
                    if (c.CardName == ChardName)
                    {
                        return true;
                    }
                }
                return false;
        }
        return false;
    }

    /// <summary>
    /// Uses the same lists as CheckCard but counts matches, returning 0 for none or for an
    /// unhandled type.
    /// </summary>
    public int CountCards(CheckCardType type, string ChardName){
        int count = 0;
        switch (type)
        {
            case CheckCardType.HadPlayed:
                foreach (Card c in CardsThatHadPlayed)
                {
                    if (c.CardName == ChardName)
                    {
                        count++;
                    }
                }
                return count;
            case CheckCardType.InDest:
                foreach (Card c in CardsInDest)
                {
                    if (c.CardName == ChardName)
                    {
                        count++;
                    }
                }
                return count;
            case CheckCardType.InHand:
                foreach (Card c in CardsInHand)
                {
                    if (c.CardName == ChardName)
                    {
                        count++;
                    }
                }
                return count;
        }
        return count;
    }

    /// <summary>
    /// 上课
    /// </summary>
    public void CardGameBeggin()
    {
        // Starts GameManager's DoCardGameBeggin, not the method of the same name in this class.
        StartCoroutine(GameManager.Instance.DoCardGameBeggin());
    }

    /// <summary>
    /// 清空座位上的学生
    /// </summary>
    public void ClearSitStudent()
    {
        foreach (StudentSit t in SitList)
        {
            t.ClearStudent();
        }
        // Emptied after the seats are cleared, so it never lists a cleared seat.
        NoEmptySitList.Clear();
    }

    /// <summary>
    /// 立刻把扮演者学生坐进去
    /// </summary>
    public void SitStudentImmidiatly()
    {
        // The i-th student goes into the i-th seat. More students than seats throws. Seats are
        // appended to NoEmptySitList without clearing it first, so ClearSitStudent should run
        // before this.
        int i = 0;
        foreach(StudentInfo studentInfo in GameManager.Instance.StudentList){
            SitList[i].SitStudentImmidiatly(studentInfo);
            NoEmptySitList.Add(SitList[i]);
            i++;
        }
    }

    /// <summary>
    /// 获得上一次打的卡（卡牌堆顶）
    /// </summary>
    /// <returns></returns>
    public Card GetLastPlayedCard(){
        // Null before the first card is played.
        return CardsThatHadPlayed.Count > 0 ? CardsThatHadPlayed[CardsThatHadPlayed.Count-1] : null;
    }

    
    /// <summary>
    /// Seats are cleared and three cards drawn before seating. Each student is seated only after
    /// the previous seating finishes, and the turn opens when the label finishes.
    /// </summary>
    public IEnumerator DoCardGameBeggin()
    {
        ClearSitStudent();
        yield return StartCoroutine(DrawCard(3));
        //让演员坐下来
        int i = 0;
        foreach (StudentInfo s in GameManager.Instance.StudentList)
        {
            //对于每一个学生，给他找个座位，然后坐下来（等效，做一个过程）
            yield return StartCoroutine(SitList[i].DoSitStudent(s));
            NoEmptySitList.Add(SitList[i]);
            i++;
        }
        yield return StartCoroutine(ShowYourTurnLabel());
    }

    /// <summary>
    /// 结束本回合
    /// </summary>
    public void EndTurn(){
        StartCoroutine(DoEndTurn());
    }

    /// <summary>
    /// Discarding and drawing are awaited. The label is started without waiting, so the temporary
    /// values clear at once, while IsPlayerTurn turns true about 0.7 s later.
    /// </summary>
    IEnumerator DoEndTurn(){
        yield return StartCoroutine(myCard.DropAllCards());
        myCard.ClassHourComsum(3);
        yield return StartCoroutine(DrawCard(3));
        StartCoroutine(ShowYourTurnLabel());
        ClearTemBuff();
        ClearTemActionPoint();
    }

    /// <summary>
    /// Same steps as DoEndTurn, but without spending class hours.
    /// </summary>
    IEnumerator NewDoEndTurn(){
        yield return StartCoroutine(myCard.DropAllCards());
        yield return StartCoroutine(DrawCard(3));
        StartCoroutine(ShowYourTurnLabel());
        ClearTemBuff();
        ClearTemActionPoint();
    }


    public void 搜肠刮肚()
    {
        StartCoroutine(Do搜肠刮肚());
    }

    IEnumerator Do搜肠刮肚()
    {
        // Two class hours are spent before the single draw.
        myCard.ClassHourComsum(2);
        yield return StartCoroutine(DrawCard(1));
    }

    /// <summary>
    /// 点击一张卡牌
    /// </summary>
    /// <param name="card"></param>
    public void ClickCard(CarDisplay card)
    {
        // The first click selects a card and deselects any earlier choice; a second click on the
        // same card tries to play it.
        if (myCard.CurrentSelect == card)
        {//如果本次点击的牌跟现在选择的牌是一致的
         //尝试打出牌
            StartCoroutine(myCard.DoPlayCard(card));
        }
        else
        {
            if (myCard.CurrentSelect != null)//如果有选择的牌，先把他的选择关掉
                myCard.CurrentSelect.SelectNactive();
            card.SelectActive();//选择这张卡
            myCard.CurrentSelect = card;//把他设置为当前的牌
        }
    }

    /// <summary>
    /// 显示BeforeYourTurn标签
    /// </summary>
    public IEnumerator ShowYourTurnLabel()
    {
        // Fade in 0.2 s, hold 0.3 s, fade out 0.2 s. IsPlayerTurn is set only after the full 0.7
        // s.
        yield return StartCoroutine(ShowTurnLabel.GetComponent<UIAnimation>().FadeIn(0.2f));
        yield return new WaitForSeconds(0.3f);
        yield return StartCoroutine(ShowTurnLabel.GetComponent<UIAnimation>().FadeOut(0.2f));
        IsPlayerTurn = true;
    }


    /// <summary>
    /// 抽卡函数
    /// </summary>
    /// <param name="num">抽卡的数目</param>
    /// <returns></returns>
    public IEnumerator DrawCard(int num)
    {
        int i = 0;
        // Each pass draws only while the hand is below its limit, and skipped passes still count.
        // Asking for 3 with one free slot draws a single card and leaves the rest in the pile.
        // Each pass takes at least one frame.
        while (i < num) {
            if (!myCard.IsCardsUptoLimit())
            {
                yield return StartCoroutine(myCard.GetNewCard(cardDest.GetTheUpperCard()));
            }
            yield return null;
            i++;
        }
    }

    /// <summary>
    /// 选取一张卡作为高亮物体，然后把其余的高亮物体取消
    /// </summary>
    /// <param name="card">需要选取的卡</param>
    public void CardTargetActive(Card card)
    {
        // All highlights are cleared first, so a student targeted by the previous card keeps no
        // stale highlight before each display checks the new card.
        foreach (StudentDisplay display in GameManager.Instance.studentSitList)
        {
            display.CardNactive();
        }
        foreach (StudentDisplay display in GameManager.Instance.studentSitList)
        {
            display.CardTagetActive(card);
        }
    }

    public void DropCardsAdd(Card card)
    {
        cardDest.DropCardsAdd(card);
    }



    /// <summary>
    /// 打卡完成后的各种操作
    /// </summary>
    /// <param name="card">打出的牌</param>
    public IEnumerator PlayCard(Card card)
    {
        // Only cards whose condition is "所有" do anything; for any other condition this ends at
        // once. The spoken line is picked uniformly from CardWords.
        if (card.CardCondition == "所有")
        {
            //全局状态
            //台词
            string words = card.CardWords[Random.Range(0, card.CardWords.Length)];
            // The sentence runs alongside the effects and is not awaited.
            StartCoroutine(wordSystem.DoSentence(words));//开始讲课
                                                         //状态改变

            //根据卡牌类型操作
            cardActivity.PlayCard(card);
            // Joined once its effect has started, so the effect reads the card played before it.
            CardsThatHadPlayed.Add(card);

            // Waits one frame per occupied seat before reading student reactions. Five seated
            // students means five frames.
            foreach (StudentSit studentSit in SitList)
            {
                if (studentSit.CheckSitStudent()) 
                {
                    yield return null;
                }
            }
            //检查状态的效果
            StudentWordSystem.OnCardPlayAfterStudentStatChange(card);
            // When action points reach 0 or below, the class ends, yet the atmosphere is still
            // re-evaluated after it.
            if (myCard.GetActionPoint <= 0){
                ClassEventPanel.ClassOver();
            }
            CardPlayOverEvent();
        }
    }

    private void CardPlayOverEvent(){
        classAtmosphere.NewDeterminCurrentClassAtmosphere();
    }

    /// <summary>
    /// 课堂气氛随时间下降
    /// </summary>
    /// <param name="time"></param>
    public void ClassAtmosphereChangeByTime(int time){
        // Forwards the elapsed time to ClassAtmosphere.
        classAtmosphere.AtmosphereDeclaneByTime(time);
    }

    /// <summary>
    /// 重设课程信息
    /// </summary>
    public void ReSetClassInfo(){

        // Restores action points, hides the event panel, discards the hand without animation and
        // resets atmosphere. The played history, TemBuff and TemActionPoint are left as they are.
        myCard.ActionPointRecover();
        ClassEventPanel.gameObject.SetActive(false);
        myCard.DropAllCardsImmidiatly();
        classAtmosphere.ReSetClassAtmosphere();

    }

    /// <summary>
    /// 获得带有某状态的某性别学生
    /// </summary>
    /// <param name="sex"></param>
    /// <param name="Stat"></param>
    /// <returns></returns>
    public List<StudentSit> SelectStudent(Sex sex,string Stat){
        var students = new List<StudentSit>();
        foreach(StudentSit studentSit in NoEmptySitList){
            // Both the sex and the exact stat-level string must match. The result is empty when no
            // occupied seat fits.
            if(studentSit.studentInfo.sex.Equals(sex) && studentSit.statCommander.GetCurrentStatLevel() == Stat){
                students.Add(studentSit);
            }
        }
        return students;
    }

    public bool IsCardSelectable(){
        // CarDisplay polls this every frame to show or hide its selectable overlay.
        return myCard.IsCardEnable();
    }

    /// <summary>
    /// 学生注意力自动下降
    /// </summary>
    /// <param name="EveryForTime"></param>
    public void StudenDisciplineAutoChange(int EveryForTime){
        foreach(StudentSit studentSit in NoEmptySitList){
            // Only occupied seats receive the time value.
            studentSit.DisciplineAutoChange(EveryForTime);
        }
    }
}

/// <summary>
/// Describes one option for CernterOption. Action and money costs default to 0 and the callback
/// defaults to null.
/// </summary>
public struct CenterOptionInform{
    public string content;
    public int ActionConsum;
    public int MoneyConsum;
    public System.Action action;

    public CenterOptionInform(string content,int ActionConsum = 0,int MoneyConsum = 0,System.Action action = null){
        this.ActionConsum = ActionConsum;
        this.MoneyConsum = MoneyConsum;
        this.content = content;
        this.action = action;
    }
}

/// <summary>
/// Plain card data filled from CardsSetting XML. CardEffect holds the full-width "key：value"
/// entries parsed by CardActivity.PlayCard, and Cost is what CarDisplay shows.
/// </summary>
public class Card{
    public string CardName;
    public string CardDescription;
    public string CardEffectText;
    public string CardEffect;
    public string CardCondition;
    public string[] CardWords;
    public XmlNode StudentWords;
    public StatColor TagetColor;
    public int Cost;
}
