/*
 * Picks which students speak after a card is played. First a random seat is checked: if
 * CheckSitStudent passes and its state card just changed, that student says a LevelUp or LevelDowm
 * line from the card's XML, chosen by sex, and its TurnCount resets. Next, a card-specific line
 * may follow. Every StudentWord node in the card's XML is matched to seats through
 * CardSystem.Instantce.SelectStudent by sex and stat, each match becomes a candidate, and one
 * candidate speaks with probability CardWordRate. SayStudentWordAtClassBeggin instead uses a
 * random seat's ClassBeggin lines.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class StudentWrodSystem : MonoBehaviour
{

    /// <summary>
    /// Compared with Random.value, which lies in 0 to 1. A value of 0.3 gives roughly a 30% chance,
    /// 0 or below never lets a card line play, and values above 1 always do when candidates exist.
    /// </summary>
    [Header("卡牌对话产生的概率，越大概率越大")]
    public float CardWordRate;

    /// <summary>
    /// 这个是行动卡的学生语言
    /// </summary>
    /// <param name="card"></param>
    public void OnCardPlayAfterStudentStatChange(Card card)
    {
        // It can only be 0 or 1 here, so the card-line step below always runs and two students may
        // speak for one card.
        int StudentWordCount = 0;//记录当前有几个发言的人
                                 //首先随机一个学生，检测学生的状态卡，如果学生状态卡有变化=》显示一句发言
        StudentSit TemSit = CardSystem.Instantce.SitList[Random.Range(0, CardSystem.Instantce.SitList.Count)];
        if (TemSit.CheckSitStudent() && TemSit.statCommander.IsChangeCurrentStat)
        {
            StudentWordCount += 1;
            // Passes IsClassBeggin false, so the text comes from the Words sections. If nothing
            // fits, an empty string is said.
            TemSit.SayWord(SelectStudentWord(TemSit.statCommander.CurrentStat, TemSit.statCommander.IsBecomeBetter, false, TemSit.studentInfo.sex));
            TemSit.statCommander.TurnCount = 0;
        }

        if (StudentWordCount <= 1)
        {
            List<StudentsitAndWord> studentWordsEnable = new List<StudentsitAndWord>();
            // The descendant axis finds StudentWord elements at any depth under card.StudentWords.
            XmlNodeList AllStudentWordNodeList = card.StudentWords.SelectNodes("descendant::StudentWord");
            foreach (XmlNode StudentWordNode in AllStudentWordNodeList)
            {
                // Enum.Parse throws unless the Sex attribute holds a valid Sex name.
                Sex sex = (Sex)System.Enum.Parse(typeof(Sex), ((XmlElement)StudentWordNode).GetAttribute("Sex"));
                string statString = (((XmlElement)StudentWordNode).GetAttribute("Stat"));
                List<StudentSit> TemStudentSitList = CardSystem.Instantce.SelectStudent(sex, statString);
                if (TemStudentSitList.Count > 0)
                {
                    foreach (var item in TemStudentSitList)
                    {
                        // Adds one entry per matching seat, so a line that matches three seats
                        // gets three entries and three times the weight in the random pick.
                        StudentsitAndWord Temsitandword = new StudentsitAndWord(item, StudentWordNode.InnerText);
                        studentWordsEnable.Add(Temsitandword);
                    }
                }
            }
            if (studentWordsEnable.Count > 0 && Random.value < CardWordRate)
            {
                studentWordsEnable[Random.Range(0, studentWordsEnable.Count)].SayThisWord();
            }
        }

    }
    /// <summary>
    /// 这个用于课程时处理卡牌发言
    /// </summary>
    /// <param name="card"></param>
    public void OnDirectivityCardPlay(Card card)
    {
        // Runs the same steps as OnCardPlayAfterStudentStatChange.
        int StudentWordCount = 0;//记录当前有几个发言的人
                                 //首先随机一个学生，检测学生的状态卡，如果学生状态卡有变化=》显示一句发言
        StudentSit TemSit = CardSystem.Instantce.SitList[Random.Range(0, CardSystem.Instantce.SitList.Count)];
        if (TemSit.CheckSitStudent() && TemSit.statCommander.IsChangeCurrentStat)
        {
            StudentWordCount += 1;
            TemSit.SayWord(SelectStudentWord(TemSit.statCommander.CurrentStat, TemSit.statCommander.IsBecomeBetter, false, TemSit.studentInfo.sex));

            TemSit.statCommander.TurnCount = 0;
        }

        if (StudentWordCount <= 1)
        {
            List<StudentsitAndWord> studentWordsEnable = new List<StudentsitAndWord>();
            XmlNodeList AllStudentWordNodeList = card.StudentWords.SelectNodes("descendant::StudentWord");
            foreach (XmlNode StudentWordNode in AllStudentWordNodeList)
            {
                Sex sex = (Sex)System.Enum.Parse(typeof(Sex), ((XmlElement)StudentWordNode).GetAttribute("Sex"));
                string statString = (((XmlElement)StudentWordNode).GetAttribute("Stat"));
                List<StudentSit> TemStudentSitList = CardSystem.Instantce.SelectStudent(sex, statString);
                if (TemStudentSitList.Count > 0)
                {
                    foreach (var item in TemStudentSitList)
                    {
                        StudentsitAndWord Temsitandword = new StudentsitAndWord(item, StudentWordNode.InnerText);
                        studentWordsEnable.Add(Temsitandword);
                    }
                }
            }
            if (studentWordsEnable.Count > 0 && Random.value < CardWordRate)
            {
                studentWordsEnable[Random.Range(0, studentWordsEnable.Count)].SayThisWord();
            }
        }

    }

    /// <summary>
    /// Pairs a seat with a line's text so that the random pick can make that seat speak.
    /// </summary>
    internal class StudentsitAndWord
    {
        public StudentSit studentSit;
        public string word;
        public StudentsitAndWord(StudentSit studentSit, string word)
        {
            this.studentSit = studentSit;
            this.word = word;
        }
        public void SayThisWord()
        {
            studentSit.SayWord(word);
        }
    }

    /// <summary>
    /// 这个用来获取学生发言string
    /// </summary>
    /// <param name="studentStat">对应学生状态</param>
    private string SelectStudentWord(StudentStat studentStat, bool IsBecomeBetter, bool IsClassBeggin, Sex StudentSex)
    {
        // Opening path: keeps ClassBeggin nodes whose Sex attribute equals the sex name exactly,
        // and returns a random one's text or "".
        if (IsClassBeggin)
        {
            XmlNodeList TemNodeList = studentStat.StudentWordNode.SelectNodes("descendant::ClassBeggin");
            List<XmlNode> TemXmlNodes = new List<XmlNode>();
            foreach (XmlNode item in TemNodeList)
            {
                if (((XmlElement)item).GetAttribute("Sex") == StudentSex.ToString())
                {
                    TemXmlNodes.Add(item);
                }
            }
            if (TemXmlNodes.Count > 0)
            {
                return TemXmlNodes[Random.Range(0, TemXmlNodes.Count)].InnerText;
            }
            else
            {
                return "";
            }

        }
        // Uses Type LevelUp when the student improved and LevelDowm otherwise, matched exactly.
        // The first such Words node that has a line for this sex supplies the result. If none
        // does, "" is returned.
        XmlNodeList WordsNodeList = studentStat.StudentWordNode.SelectNodes("descendant::Words");
        if (IsBecomeBetter)
        {
            foreach (XmlNode item in WordsNodeList)
            {
                if (((XmlElement)item).GetAttribute("Type") == "LevelUp")
                {
                    XmlNodeList studentWordsInfo = item.SelectNodes("descendant::StudentWord");
                    List<XmlNode> StudentWordsSelect = new List<XmlNode>();
                    foreach (XmlNode item_StudentWordInfo in studentWordsInfo)
                    {
                        if (((XmlElement)item_StudentWordInfo).GetAttribute("Sex").Equals(StudentSex.ToString()))
                        {
                            StudentWordsSelect.Add(item_StudentWordInfo);
                        }
                    }
                    if (StudentWordsSelect.Count > 0)
                    {
                        return StudentWordsSelect[Random.Range(0, StudentWordsSelect.Count)].InnerText;
                    }
                }
            }
        }
        else
        {
            foreach (XmlNode item in WordsNodeList)
            {
                if (((XmlElement)item).GetAttribute("Type") == "LevelDowm")
                {
                    XmlNodeList studentWordsInfo = item.SelectNodes("descendant::StudentWord");
                    List<XmlNode> StudentWordsSelect = new List<XmlNode>();
                    foreach (XmlNode item_StudentWordInfo in studentWordsInfo)
                    {
                        if (((XmlElement)item_StudentWordInfo).GetAttribute("Sex").Equals(StudentSex.ToString()))
                        {
                            StudentWordsSelect.Add(item_StudentWordInfo);
                        }
                    }
                    if (StudentWordsSelect.Count > 0)
                    {
                        return StudentWordsSelect[Random.Range(0, StudentWordsSelect.Count)].InnerText;
                    }
                }
            }
        }

        return "";
    }

    /// <summary>
    /// 这个方法用来作为开场白，进入课堂内容之前的学生发言使用
    /// </summary>
    public void SayStudentWordAtClassBeggin()
    {
        StudentSit TemSit = CardSystem.Instantce.SitList[Random.Range(0, CardSystem.Instantce.SitList.Count)];
        // With IsClassBeggin true, the IsBecomeBetter argument is never read.
        TemSit.SayWord(SelectStudentWord(TemSit.statCommander.CurrentStat,false,true, TemSit.studentInfo.sex));

    }
}
