/*
 * Fills the end-of-game statistics panel from a GameStatisticSaver and slides its background in
 * from below. FadeOut fades the background and only then hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using MyTool;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameDataPanel:MonoBehaviour
{
    public Text totalDay;
    public Text totalMoney;
    public Text GraduateStudent;
    public Text 落榜;
    public Text 乡镇级;
    public Text 县级;
    public Text 市级;
    public Text 省级;
    public Text 全国级;
    public Text 学生最高知识;
    public Text 中考最高分;
    public UIAnimation Bg;

    public void SetGameDataPanel(GameStatisticSaver gameStatisticSaver)
    {
        // Activated first, because StartCoroutine below cannot run on an inactive object.
        this.gameObject.SetActive(true);
        totalDay.text = "游戏进行总天数："+gameStatisticSaver.TotalDay.ToString()+"天";
        totalMoney.text = "获得资金："+gameStatisticSaver.TotalMoneyGain.ToString();
        GraduateStudent.text = "毕业同学：" + gameStatisticSaver.GraduateStudent.ToString() + "名";
        落榜.text = "落榜：" + gameStatisticSaver.落榜.ToString() + "名";
        乡镇级.text = "乡镇级中学：" + gameStatisticSaver.乡镇级中学.ToString() + "名";
        县级.text = "县级中学：" + gameStatisticSaver.县级中学.ToString() + "名";
        市级.text = "市级中学：" + gameStatisticSaver.市级中学.ToString()+"名";
        省级.text = "省级中学：" + gameStatisticSaver.省级中学.ToString() + "名";
        全国级.text = "全国级中学：" + gameStatisticSaver.全国级中学.ToString() + "名";
        学生最高知识.text = "学生最高知识：" + gameStatisticSaver.学生最高知识.ToString();
        中考最高分.text = "中考最高分：" + gameStatisticSaver.中考最高分.ToString();
        // Slides the background in from the bottom over 0.2 s across 200 units.
        StartCoroutine(Bg.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
    }

    public void FadeOut()
    {
        StartCoroutine(DoFadeOut());
    }
   IEnumerator DoFadeOut()
    {
        // Waits for the 0.3 s fade to finish, because deactivating earlier would stop this
        // coroutine mid-fade.
        yield return StartCoroutine(Bg.FadeOut(0.3f));
        this.gameObject.SetActive(false);
    }
}
