/*
 * Draws distinct random indices without repetition using Unity's Random.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//在Tools工具创造随机工具
namespace MyTool
{
    public static class RandomTool 
    {
        /// <summary>
        /// 在可行列表中等机提出指定个数的项并返回列表
        /// </summary>
        /// <param name="OutCount">输出数量</param>
        /// <param name="ItemCount">输出范围</param>
        /// <returns>随机提出的数值列表</returns>
        public static List<int> RandomOutFromList(int OutCount,int ItemCount)
        {
            List<int> Candidates = new List<int>();
            for (int i = 0; i < ItemCount; i++)
            {
                Candidates.Add(i);
            }
            if (OutCount <=Candidates.Count)
            {
                List<int> list = new List<int>();
                for (int i = 0; i < OutCount; i++)
                {
                    // The int overload of Random.Range excludes its upper bound, so any remaining
                    // candidate can be drawn, and removing the drawn value keeps the picks
                    // distinct. For example, with ItemCount 4 and OutCount 2, it might draw 2 from
                    // [0,1,2,3] and then 0 from [0,1,3], giving [2,0].
                    int index = Candidates[Random.Range(0,Candidates.Count)];
                    list.Add(index);
                    Candidates.Remove(index);
                }
                return list;
            }
            else
            {
                // When OutCount exceeds ItemCount, every index from 0 to ItemCount-1 is returned
                // in order, unshuffled.
                return Candidates;
            }
        }
    }
}
