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
    /// Contents must be non-empty; Unity's integer Random.Range excludes the upper bound, so every
    /// entry can be picked.
    /// </summary>
    public string GetContent()//获取随机的事件的演示内容
    {
        return Contents[Random.Range(0, Contents.Count)];
    }
}
