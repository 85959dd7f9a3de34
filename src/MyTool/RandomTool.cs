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
        /// <param name="ItemList">输出范围</param>
        /// <returns>随机提出的数值列表</returns>
        public static List<int> RandomOutFromList(int OutCount,int ItemList)
        {
            List<int> CanArray = new List<int>();
            for (int i = 0; i < ItemList; i++)
            {
                CanArray.Add(i);
            }
            // When more items are asked for than exist, every index is returned in order and
            // nothing is shuffled.
            if (OutCount <=CanArray.Count)
            {
                List<int> list = new List<int>();
                for (int i = 0; i < OutCount; i++)
                {
                    int index = CanArray[Random.Range(0,CanArray.Count)];
                    list.Add(index);
                    // Removing the picked value keeps every later pick distinct.
                    CanArray.Remove(index);
                }
                return list;
            }
            else
            {
                return CanArray;
            }
        }
    }
}
