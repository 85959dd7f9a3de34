/*
 * Tracks letter progress and picks which letter is sent each day. A LetterCommander is built from
 * a list of Writer objects and gets one LetterProcessRecord per writer, each starting at 1.
 * MakeLetterProcess advances those records by writer name. RecordRandomLetter and
 * CheckRandomLetter remember which random letters were sent. ArrangeTodayLetter reads the current
 * day from GameManager's timer and sends a fixed letter on special days. On other days it sends a
 * pending outside letter, or a random letter by chance.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


/// <summary>
/// 写信角色
/// </summary>
public class Writer
{
    public string WriterName;
    /// <summary>
    /// Only passed through the constructor here. LetterCommander reads only WriterName.
    /// </summary>
    public List<MainLetter> LetterList;

    public Writer(string writerName, List<MainLetter> LetterList)
    {
        this.WriterName = writerName;
        this.LetterList = LetterList;
    }
}

/// <summary>
/// Marked Serializable, so Unity's serializer can store it in serialized fields.
/// </summary>
[System.Serializable]
public class Node
{
    public string Sender;
    public string Content;

    public Node(string Sender,string Content)
    {
        this.Sender = Sender;
        this.Content = Content;

    }
}






/// <summary>
/// Per-writer main-line progress counter, matched to writers by name.
/// </summary>
[System.Serializable]
public class LetterProcessRecord
{
    public string WriterName;
    public int MainLineRecord;

    public LetterProcessRecord(string WriterName)
    {
        this.WriterName = WriterName;
        // Progress starts at 1, not 0.
        MainLineRecord = 1;
    }
}

//信件管理器，不用MonoBehavior，需要在初始化进行一连串的信件管理与设置。
[System.Serializable]
public class LetterCommander
{
    /// <summary>
    /// ArrangeTodayLetter sends OutsideLetter only while this is true, then clears both, so each
    /// pending letter goes out once.
    /// </summary>
    public bool HasLetterOuside;
    public Letter OutsideLetter;
    public Letter TodayLetter;

    public List<LetterProcessRecord> letterProcessRecordList;
    public List<string> RandomLetterThatHadSend;

    /// <summary>
    /// Records follow the order of Writers. Repeated writer names produce repeated records.
    /// </summary>
    public LetterCommander(List<Writer> Writers)
    {
        HasLetterOuside = false;
        OutsideLetter = null;
        letterProcessRecordList = new List<LetterProcessRecord>();
        RandomLetterThatHadSend = new List<string>();
        foreach (Writer writer in Writers)
        {
            LetterProcessRecord letterProcessRecord = new LetterProcessRecord(writer.WriterName);
            letterProcessRecordList.Add(letterProcessRecord);
        }
    }


    /// <summary>
    /// Increments every record whose name matches exactly. An unknown name changes nothing.
    /// </summary>
    public void MakeLetterProcess(string WriterName)
    {
        foreach (LetterProcessRecord letterProcessRecord in letterProcessRecordList)
        {
            if (letterProcessRecord.WriterName == WriterName)
            {
                letterProcessRecord.MainLineRecord++;
            }
        }

    }
    /// <summary>
    /// No duplicate check, so recording the same name twice stores it twice.
    /// </summary>
    public void RecordRandomLetter(string LetterName)
    {
        RandomLetterThatHadSend.Add(LetterName);
    }
    /// <summary>
    /// Exact, case-sensitive comparison by linear search.
    /// </summary>
    public bool CheckRandomLetter(string LetterName)
    {
        return RandomLetterThatHadSend.Contains(LetterName);
    }
    /// <summary>
    /// The special days are checked first and each one returns, so on those days no pending outside
    /// letter or random letter is sent.
    /// </summary>
    public void ArrangeTodayLetter()
    {
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.第一年第一天))
        {
            DialogeManeger.Instance.SendLetterByName("永远滴基金会", "游戏第一天");
            return;
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新游戏第一天))
        {
            // Sums each result's school value, truncated to int. For example, 25 + 20 + 18 = 63
            // gives the 好 letter, 41 to 60 gives 中等, and 40 or less gives 差. An empty list totals
            // 0, which gives 差.
            int totalSchoolScore = 0;
            foreach (StudentMiddleExamResult examResult in ClassEventManager.Instance.studentMiddleExamResultList)
            {
                totalSchoolScore += (int)(examResult.school);
            }
            if (totalSchoolScore > 60)
            {
                DialogeManeger.Instance.SendLetterByName("永远滴基金会", "新游戏第一天好");
            }
            else if (totalSchoolScore > 40 && totalSchoolScore <= 60)
            {
                DialogeManeger.Instance.SendLetterByName("永远滴基金会", "新游戏第一天中等");
            }
            else
            {
                DialogeManeger.Instance.SendLetterByName("永远滴基金会", "新游戏第一天差");
            }
            return;
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新学年第一天))
        {
            int TotalActualPoint = 0;
            int TotalPossibilePoint = 0;
            foreach (ExamResult examResult in ClassEventManager.Instance.examResults)
            {
                TotalActualPoint += (int)examResult.examRank;
                TotalPossibilePoint += 5;
            }
            // Possible points are 5 per result. For example, ranks cast to 2, 3 and 4 give 15 / 9
            // ≈ 1.67, which picks 一般. An empty list gives 0 / 0 = NaN, which fails both
            // comparisons and falls to 好.
            float Rank = (float)TotalPossibilePoint / TotalActualPoint;
            if (Rank > 2.5f)
            {
                DialogeManeger.Instance.SendLetterByName("永远滴基金会", "新学年第一天差");
            }
            else if (Rank <= 2.5f && Rank > 1.5f)
            {
                DialogeManeger.Instance.SendLetterByName("永远滴基金会", "新学年第一天一般");
            }
            else
            {
                DialogeManeger.Instance.SendLetterByName("永远滴基金会", "新学年第一天好");
            }
            return;
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考日))
        {
            // No letter on this day. A pending outside letter stays queued for a later day.
            return;
        }



        // A pending outside letter takes the day's slot instead of the random chance.
        if (HasLetterOuside)
        {
            DialogeManeger.Instance.SendLetter(OutsideLetter);
            HasLetterOuside = false;
            OutsideLetter = null;
        }
        else
        {

            // A letter is sent when Random.value, drawn from 0 to 1, is below AllConst.每日寄信概率.
            if (UnityEngine.Random.value < AllConst.每日寄信概率)
            {
                DialogeManeger.Instance.SendTodayLetter();
                Debug.Log("ArrangeTodayLetter2");
            }
        }

    }
}
