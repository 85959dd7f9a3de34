/*
 * Describes a world activity as a set of ActivityDetail variants, each with dialogue lines and
 * options. A variant is selected by activity name and, for relationship variants, also by
 * relationship level.
 */
using System.Collections.Generic;
public class ActivityDetail
{
    public string ActivityName;
    public bool IsRelationship;
    public int RelationShipLevel;
    public List<string> DialogueContentList;
    public List<WorldSingleOption> worldOptionList;
    public ActivityDetail(string ActivityName,bool IsRelationship,int RelationShipLevel, List<string> DialogueContentlist,List<WorldSingleOption> WorldOptionList)
    {
        this.ActivityName = ActivityName;
        this.DialogueContentList = DialogueContentlist;
        this.worldOptionList = WorldOptionList;
        this.IsRelationship = IsRelationship;
        this.RelationShipLevel = RelationShipLevel;
    }
}
public class WorldActivity
{
    public string WorldActivityName;
    public TalkingIconType talkingIconType;
    public List<ActivityDetail> activityDetails;
    public WorldActivity(string WorldActivityName, TalkingIconType talkingIconType, List<ActivityDetail> ActivityDetail)
    {
        this.WorldActivityName = WorldActivityName;
        this.talkingIconType = talkingIconType;//添加一个talkingIconType
        this.activityDetails = ActivityDetail;
    }
    /// <summary>
    /// Returns the first detail with a matching name. Variants with IsRelationship set also need
    /// RelationShipLevel equal to the given level, while other variants ignore the level. For
    /// example, a request for level 2 skips a matching level-1 variant and takes the level-2 one.
    /// With no match it logs an error and returns null.
    /// </summary>
    public ActivityDetail GetActivityDetail(string ActivityName,int RelationshipLevel)
    {
        foreach (ActivityDetail detail in activityDetails)
        {
            if (!detail.IsRelationship)
            {
                if (detail.ActivityName == ActivityName)
                    return detail;
            }
            else
            {
                if(detail.ActivityName==ActivityName)
                {
                    if(RelationshipLevel==detail.RelationShipLevel)
                        return detail;
                }
            }
        }
        UnityEngine.Debug.LogError("找不到相应内容！");
        return null;
    }
}
