/*
 * Serializable end-of-game counters: days, money gained, graduates, students per school tier, and
 * the best knowledge and exam scores. The constructor zeroes them all, and GameDataPanel displays
 * them.
 */
using System;
using UnityEngine;
[System.Serializable]
public class GameStatisticSaver
{
    public int TotalDay ;
    public int TotalMoneyGain;
    public int GraduateStudent;
    public int 落榜;
    public int 乡镇级中学;
    public int 县级中学;
    public int 市级中学;
    public int 省级中学;
    public int 全国级中学;
    public int 学生最高知识;
    public int 中考最高分;
    public GameStatisticSaver() 
    {
        TotalDay = 0;
        TotalMoneyGain = 0;
        GraduateStudent = 0;
        落榜 = 0;
        乡镇级中学 = 0;
        县级中学 = 0;
        市级中学 = 0;
        省级中学 = 0;
        全国级中学 = 0;
        学生最高知识 = 0;
        中考最高分 = 0;
    }
}
