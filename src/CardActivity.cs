/*
 * Applies the effects of played cards. PlayCard(Card) splits CardEffect into "key：value" entries
 * and dispatches on each key. Knowledge and discipline changes step through the seats with 0.2 s
 * gaps, atmosphere changes go straight to ClassAtmosphere, and draws go to CardSystem.DrawCard.
 * The key 特殊 starts a coroutine whose method name equals the card name, which is how the private
 * IEnumerator methods here are reached. Effects are started, not awaited, so PlayCard returns
 * before they finish. The public void methods act on GameManager's StudentDisplay list instead of
 * the seats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardActivity : MonoBehaviour
{
    public void PlayCard(Card card)
    {
        // The separators are the full-width '，' and '：'. For example, "知识：3，活跃：2" starts 获得知识(3)
        // and raises atmosphere by 2. Unknown keys are ignored. For a known key, a missing value
        // or a non-numeric value throws.
        string[] strs = card.CardEffect.Split('，');

        foreach (string entry in strs)
        {
            string[] thisStr = entry.Split('：');
            switch (thisStr[0])
            {
                case "知识":
                    StartCoroutine(获得知识(int.Parse(thisStr[1])));
                    break;
                case "活跃":

                    CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(int.Parse(thisStr[1]));
                    break;
                case "沉闷":

                    // 沉闷 uses the same atmosphere call with the value negated.
                    CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(-int.Parse(thisStr[1]));
                    break;
                case "纪律":
                    StartCoroutine(纪律变化(int.Parse(thisStr[1])));
                    break;
                case "抽卡":
                    StartCoroutine(CardSystem.Instantce.DrawCard(int.Parse(thisStr[1])));
                    break;
                case "特殊":
                    // StartCoroutine(string) finds the method on this component by its exact name.
                    // A card named 提问 therefore runs 提问(), and renaming either one breaks the
                    // link. The value after '：' is not used for this key.
                    StartCoroutine(card.CardName);
                    break;
            }
        }
    }

    /// <summary>
    /// Walks NoEmptySitList, the occupied seats in seating order. The 0.2 s wait per seat means 5
    /// students take about 1 s.
    /// </summary>
    private IEnumerator 纪律变化(int value)
    {
        foreach (StudentSit studentSit in CardSystem.Instantce.NoEmptySitList)
        {
            studentSit.DisciplineChange(value);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Walks every seat and skips empty ones through CheckSitStudent, so only occupied seats gain
    /// knowledge and wait.
    /// </summary>
    private IEnumerator 获得知识(int value)
    {
        foreach (StudentSit studentSit in CardSystem.Instantce.SitList)
        {
            if (studentSit.CheckSitStudent())
            {
                studentSit.GainKownlege(value);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    /// <summary>
    /// StartCoroutine runs this up to its first yield at once, inside CardActivity.PlayCard.
    /// CardSystem.PlayCard appends the card to CardsThatHadPlayed only after that. Following 提问
    /// gives 10 knowledge to each student; otherwise each gets 3.
    /// </summary>
    private IEnumerator 解答()
    {
        // Reads the card played before this one (none before the first card).
        if (CardSystem.Instantce.GetLastPlayedCard()?.CardName == "提问")
        {
            foreach (StudentSit studentSit in CardSystem.Instantce.SitList)
            {
                if (studentSit.CheckSitStudent())
                {
                    studentSit.GainKownlege(10);
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        else
        {
            foreach (StudentSit studentSit in CardSystem.Instantce.SitList)
            {
                if (studentSit.CheckSitStudent())
                {
                    studentSit.GainKownlege(3);
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        

    }

    /// <summary>
    /// Unlike PlayCard(Card), this overload lets a caller yield until the named coroutine has
    /// finished.
    /// </summary>
    public IEnumerator PlayCard(string CardName){
        yield return StartCoroutine(CardName);
    }

    private IEnumerator 念课文()
    {
        // Lowers atmosphere by 3 first, then gives 6 knowledge to each occupied seat in turn.
        CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(-3);
        foreach(StudentSit studentSit in CardSystem.Instantce.SitList){
            if(studentSit.CheckSitStudent()){
                studentSit.GainKownlege(6);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    private IEnumerator 催眠语气()
    {
        foreach(StudentDisplay student in GameManager.Instance.studentSitList){
            // Waits for each student's patience change to finish, plus 0.2 s, so students are
            // handled one after another.
            yield return StartCoroutine(student.PatienceChange(-1));
            yield return new WaitForSeconds(0.2f);
        }
    }

    private IEnumerator 讲解课文()
    {
        CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(-4);
        foreach(StudentSit studentSit in CardSystem.Instantce.SitList){
            if(studentSit.CheckSitStudent()){
                studentSit.GainKownlege(6);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    private IEnumerator 提问()
    {
        CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(2);
        foreach(StudentSit studentSit in CardSystem.Instantce.SitList){
            if(studentSit.CheckSitStudent()){
                studentSit.GainKownlege(1);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    private IEnumerator 预习()
    {
        // TemBuff lasts until CardSystem clears it at the end of the turn.
        CardSystem.Instantce.TemBuffGain(1);
        yield return new WaitForSeconds(0.6f);
    }

    private IEnumerator 喝口水()
    {
        yield return StartCoroutine(CardSystem.Instantce.DrawCard(1));
    }

    private IEnumerator 查备课案(){
        yield return StartCoroutine(CardSystem.Instantce.DrawCard(2));
    }

    private IEnumerator 休息一会(){
        // The 2 extra points stay in TemActionPoint until the end of the turn clears them.
        CardSystem.Instantce.TemActionPointGain(2);
        yield return new WaitForSeconds(0.6f);
    }

    private IEnumerator 举个例子(){
        CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(2);
        foreach(StudentSit studentSit in CardSystem.Instantce.SitList){
            if(studentSit.CheckSitStudent()){
                studentSit.GainKownlege(4);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    private IEnumerator 眼保健操(){
        // Raises atmosphere by 6. The loop below only adds a 0.2 s pause per occupied seat and
        // changes no student.
        CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(6);
        foreach(StudentSit studentSit in CardSystem.Instantce.SitList){
            if(studentSit.CheckSitStudent()){
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    public void 提出难题(){
        foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
            studentDisplay.GetKnowlege(3);
        }
    }

    public void 解答难题(){
        // CheckCard scans the whole played history. Any earlier 提出难题 gives 6 knowledge to each
        // student; otherwise each gets 3.
        if(CardSystem.Instantce.CheckCard(CheckCardType.HadPlayed,"提出难题")){
            foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
                studentDisplay.GetKnowlege(6);
            }
        }
        else{
            foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
                studentDisplay.GetKnowlege(3);
            }
        }
    }

    public void 引经据典(){
        // The bonus grows with each 提出难题 already played. With two in the history, each student
        // gets 1 + 2 = 3.
        int count = CardSystem.Instantce.CountCards(CheckCardType.HadPlayed,"提出难题");
        foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
            studentDisplay.GetKnowlege(1 + count);
        }
    }

    public void 旁敲侧击(){
        List<StudentDisplay> students = new List<StudentDisplay>();
        foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
            if(studentDisplay.statCard.CurrentStat.statColor.Equals(StatColor.绿)){
                students.Add(studentDisplay);
            }
        }
        // Random.Range with int bounds excludes the maximum, so one green-state student is picked
        // uniformly. Nothing happens when there is none.
        if(students.Count > 0)
            students[Random.Range(0,students.Count)].ChangeCardStatToBetter();
    }

    public void 课间休息(){
        foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
            // Every student's stat change starts at once, running in parallel and not awaited.
            StartCoroutine(studentDisplay.ChangeCardStat());
        }
    }

    public void 走廊罚站(){
        List<StudentDisplay> students = new List<StudentDisplay>();
        foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
            if(studentDisplay.statCard.CurrentStat.statColor.Equals(StatColor.红)){
                students.Add(studentDisplay);
            }
        }
        // Same pick as 旁敲侧击, but among red-state students.
        if(students.Count > 0)
            students[Random.Range(0,students.Count)].ChangeCardStatToBetter();
    }

    public void 表扬(){
        foreach(StudentDisplay studentDisplay in GameManager.Instance.studentSitList){
            // Unlike the single random pick above, every blue-state student is improved.
            if(studentDisplay.statCard.CurrentStat.statColor.Equals(StatColor.蓝)){
                studentDisplay.ChangeCardStatToBetter();
            }
        }
    }

}
