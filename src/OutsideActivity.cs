/*
 * Describes an outside activity with its action and material costs and three pools of result
 * lines, and resolves one student's attempt. The student's own roll picks the pool and a random
 * line is drawn from it. The line's effect is applied to the student, and its text is returned
 * with the student's name filled in.
 */
using System.Collections.Generic;
using UnityEngine;
public class OutsideActivity
{
    public string ActivityName;
    public int ActionConsum;
    public int MatetialConsum;
    public List<string> NormalResults;
    public List<string> GoodResults;
    public List<string> BadResults;
    public OutsideActivity(string ActiityName
        ,int ActionConsum
        ,int MatetialConsum
        ,List<string> NormalResults,List<string> GoodResults,List<string> BadResults)
    {
        this.ActivityName = ActiityName;
        this.ActionConsum = ActionConsum;
        this.MatetialConsum = MatetialConsum;
        this.NormalResults = NormalResults;
        this.GoodResults = GoodResults;
        this.BadResults = BadResults;
    }
    public OneSentenceEventStr DoThisActivity(StudentInfo student)
        //给出这个学生做完这个活动之后的结果
    {
        float random = Random.value;
        EventType eventType = student.Get单独事件();
        switch (eventType)
        {
            case EventType.一般:
                {
                    // Random.Range with int bounds excludes the maximum, so the index stays inside
                    // the pool, but an empty pool still throws. Each line has the form
                    // text；key：value, split on full-width separators. strs[1] must exist, so a
                    // line without '；' throws. Only the key 心情 has an effect: a line ending in
                    // 心情：-3 calls GainHappinessAndNoDisplay(-3), and int.Parse throws on a
                    // non-number.
                    string[] strs = NormalResults[Random.Range(0, NormalResults.Count)].Split('；');
                    Debug.Log(strs[0]);
                    string[] split = strs[1].Split('：');
                    switch (split[0])
                    {
                        case "心情":
                            student.GainHappinessAndNoDisplay(int.Parse(split[1]));
                            break;
                    }
                    // [同学] placeholders in the text part are replaced with the student's name
                    // before the sentence is returned with the rolled type.
                    return new OneSentenceEventStr(strs[0].Replace("[同学]", student.StudentName), eventType);
                }
            case EventType.坏:
                {
                    string[] strs = BadResults[Random.Range(0, BadResults.Count)].Split('；');
                    string[] split = strs[1].Split('：');
                    switch (split[0])
                    {
                        case "心情":
                            student.GainHappinessAndNoDisplay(int.Parse(split[1]));
                            break;
                    }
                    return new OneSentenceEventStr(strs[0].Replace("[同学]", student.StudentName), eventType);
                }
            case EventType.好:
                {
                    string[] strs = GoodResults[Random.Range(0, GoodResults.Count)].Split('；');
                    string[] split = strs[1].Split('：');
                    switch (split[0])
                    {
                        case "心情":
                            student.GainHappinessAndNoDisplay(int.Parse(split[1]));
                            break;
                    }
                    return new OneSentenceEventStr(strs[0].Replace("[同学]", student.StudentName), eventType);
                }
        }//获得事件的描述
        // Reached only when Get单独事件 returns a type other than the three handled ones, in which
        // case the caller gets the default value.
        return default;
    }
}
