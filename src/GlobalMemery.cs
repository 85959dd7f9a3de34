/*
 * Counts how often each GlobalString event happened in one day. OneDayCountAdd accumulates a
 * count, CheckOneDayCount tests it against a limit, and ClearOnedayData wipes every count for the
 * next day.
 */
using System.Collections.Generic;
using Global;
using UnityEngine;

/// <summary>
/// 用于统计游戏内玩家数据内容
/// </summary>
public class GlobalMemery
{
    public Dictionary<GlobalString,int> OneDayCount = new Dictionary<GlobalString, int>();
    public void OneDayCountAdd(GlobalString str,int times)
    {
        if (OneDayCount.ContainsKey(str))
        {
            OneDayCount[str] += times;
        }
        else
        {
            OneDayCount.Add(str,times);
        }
    }
    /// <summary>
    /// Returns true while the stored count is below Count, or when the key was never added; a count
    /// of 1 with a limit of 1 gives false.
    /// </summary>
    public bool CheckOneDayCount(GlobalString globalString,int Count)
    {
        if (OneDayCount.ContainsKey(globalString))
        {
            if (OneDayCount[globalString]>=Count)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }
    public void ClearOnedayData()
    {
        OneDayCount.Clear();
    }
}
