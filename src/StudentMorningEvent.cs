/*
 * Models morning one-sentence events and pairs a student with a late event and a homework event.
 * StudentMorningEvent stores an event's data and draws a random content line.
 * StudentMorningEventAndStudentSaver keeps the same pairing by student name and is marked
 * serializable. StudentMorningEventAndStudent works on a live StudentInfo: it checks for bad
 * outcomes, grants homework knowledge and builds display strings from the homework event's
 * content. The knowledge amount depends on shared state in ClassEventManager.Instance, which is
 * read at each call.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]//早晨的时候用的事件的类型【一句话事件】
public class StudentMorningEvent
{
    public string EventType;//事件的种类
    public string EventName;//事件的名字
    public string EventEffect;//事件的效果
    public EventType GoodTypeOrBadType;//是否是好事或者是坏事
    public List<string> Contents;//事件的内容
    public StudentMorningEvent(string EventType, string EventName, string EventEffect, List<string> Contents,EventType GoodTypeOrBadType)
    {
        this.EventType = EventType;
        this.EventName = EventName;
        this.Contents = Contents;
        this.EventEffect = EventEffect;
        this.GoodTypeOrBadType = GoodTypeOrBadType;
    }//构建
    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so any index of Contents can be drawn,
    /// and an empty list throws.
    /// </summary>
    public string GetContent()//获取随机的事件的演示内容
    {
        return Contents[Random.Range(0, Contents.Count)];
    }
}
/// <summary>
/// Stores the student by name instead of a StudentInfo reference, alongside both events and the
/// pair's event type.
/// </summary>
[System.Serializable]
public class StudentMorningEventAndStudentSaver
{
    public StudentMorningEvent LateEvent;
    public StudentMorningEvent HomeWorkEvent;
    public string StudentName;
    public EventType eventType;//学生事件的类型
    public StudentMorningEventAndStudentSaver(StudentMorningEvent LateEvent,StudentMorningEvent HomeWordkEvent,string StudentName,EventType eventType)
    {
        this.LateEvent = LateEvent;
        this.HomeWorkEvent = HomeWordkEvent;
        this.StudentName = StudentName;
        this.eventType = eventType;
    }
}
public class StudentMorningEventAndStudent
{
   public StudentMorningEvent LateEvent;
   public StudentMorningEvent HomeWorkEvent;
   public StudentInfo Student;
    public EventType eventType;//学生事件的类型
   public StudentMorningEventAndStudent(EventType eventType, StudentMorningEvent LateEvent,StudentMorningEvent HomeWorkEvent,StudentInfo student)
   {
        this.eventType = eventType;
        Student = student;
        this.LateEvent = LateEvent;
        this.HomeWorkEvent = HomeWorkEvent;
    }
   
    /// <summary>
    /// True when either the late or the homework event is tagged 坏, regardless of the pair's own
    /// eventType field.
    /// </summary>
    public bool GetWeatherBadEventtype()
    {
        if(LateEvent.GoodTypeOrBadType==EventType.坏||HomeWorkEvent.GoodTypeOrBadType==EventType.坏)
        {
            return true;
        }
        return false;
    }
   /// <summary>
   /// Takes a base constant chosen by the day's homework setting: 少量作业收获知识 when currentDayHomeWork
   /// equals 一般多作业, otherwise 多量作业收获知识. That constant is multiplied by Get单次知识获取() and scaled by
   /// 0.5 for 坏 or 1.5 for 好, with the int cast truncating, so a product of 5 gives 2 for 坏 and 7
   /// for 好. Any other type grants nothing.
   /// </summary>
   public void DoHomwWorkEffect()
   {
        switch(HomeWorkEvent.GoodTypeOrBadType)
        {
            case EventType.一般:
                if (ClassEventManager.Instance.currentDayHomeWork.Equals(CurrentDayHomeWork.一般多作业))
                    Student.GainKownlege(AllConst.少量作业收获知识 * ClassEventManager.Instance.Get单次知识获取());
                else
                    Student.GainKownlege(AllConst.多量作业收获知识 * ClassEventManager.Instance.Get单次知识获取());
                break;
            case EventType.坏:
                if (ClassEventManager.Instance.currentDayHomeWork.Equals(CurrentDayHomeWork.一般多作业))
                    Student.GainKownlege((int)(AllConst.少量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 0.5f));
                else
                    Student.GainKownlege((int)(AllConst.多量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 0.5f));
                break;
            case EventType.好:
                if (ClassEventManager.Instance.currentDayHomeWork.Equals(CurrentDayHomeWork.一般多作业))
                    Student.GainKownlege((int)(AllConst.少量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 1.5f));
                else
                    Student.GainKownlege((int)(AllConst.多量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 1.5f));
                break;
        }
   }
    /// <summary>
    /// Repeats DoHomwWorkEffect's arithmetic to report the amount as text, so the two must change
    /// together. It returns null for a type outside the three cases.
    /// </summary>
    public string GetHomwWorkEffectStr()
    {
        switch (HomeWorkEvent.GoodTypeOrBadType)
        {
            case EventType.一般:
                if (ClassEventManager.Instance.currentDayHomeWork.Equals(CurrentDayHomeWork.一般多作业))
                    return (AllConst.少量作业收获知识 * ClassEventManager.Instance.Get单次知识获取()).ToString();

                else
                    return (AllConst.多量作业收获知识 * ClassEventManager.Instance.Get单次知识获取()).ToString();
                
            case EventType.坏:
                if (ClassEventManager.Instance.currentDayHomeWork.Equals(CurrentDayHomeWork.一般多作业))
                    return ((int)(AllConst.少量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 0.5f)).ToString();
                   
                else
                    return ((int)(AllConst.多量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 0.5f)).ToString();
            case EventType.好:
                if (ClassEventManager.Instance.currentDayHomeWork.Equals(CurrentDayHomeWork.一般多作业))
                    return ((int)(AllConst.少量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 1.5f)).ToString();
                  
                else
                    return ((int)(AllConst.多量作业收获知识 * ClassEventManager.Instance.Get单次知识获取() * 1.5f)).ToString();
        }
        return null;
    }
    public string GetHomwWorkStr()
    {
        // Takes the text before the first '；' of a randomly drawn content line and puts the
        // student's name in place of [同学].
        return HomeWorkEvent.GetContent().Split('；')[0].Replace("[同学]", Student.StudentName);
    }
    /// <summary>
    /// Draws its own random content line, separately from GetHomwWorkStr. It returns the part after
    /// the first '；', or an empty string when the line has none.
    /// </summary>
    public string GetHomwWorkSymbolStr()
    {
        string[] component=HomeWorkEvent.GetContent().Split('；');
        if(component.Length>1)
        return component[1];
        return "";
    }
}
