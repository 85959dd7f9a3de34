/*
 * Holds chat events whose outcomes vary by EventType. ChattingEvent keeps a list of
 * ChattingEventContent entries, one per outcome type, plus a description, and GetChattingContent
 * looks up the entry for a given type.
 */
using System.Collections.Generic;
using UnityEngine;
//交谈内容
//最简单的实现形式
public struct ChattingEventContent//谈话事件
{
    //谈话的类型；（有可能是极其失败的，或者极其成功的）
    public EventType eventType;
    //谈话结果
    public string ChattingResult;
    //谈话效果
    public string ChattingEffect;
    public ChattingEventContent(EventType eventType, string ChattingResult,string ChattingEffect)
    {
        this.eventType = eventType;
        this.ChattingResult = ChattingResult;
        this.ChattingEffect = ChattingEffect;
    }
}
public class ChattingEvent
{
    public ChattingEventType chattingEventType;
    public List<ChattingEventContent> classEventContentList;
    public string ChattingEffectDescript;
    public ChattingEvent(ChattingEventType type,List<ChattingEventContent> list,string ChattingDescritpt)
    {
        this.chattingEventType = type;
        this.classEventContentList = list;
        ChattingEffectDescript = ChattingDescritpt;
    }
    /// <summary>
    /// Returns the first entry whose eventType matches. If none matches, it logs an error and falls
    /// back to the first entry, so an empty list throws on that index.
    /// </summary>
    public ChattingEventContent GetChattingContent(EventType eventType)
    {
        foreach (var content in classEventContentList)
        {
            if (content.eventType == eventType)
                return content;
        }
        Debug.LogError("SOmeThingWrong");
        return classEventContentList[0];
    }
}
