/*
 * Holds exam result data and a panel for choosing and using up an exam paper. ExamArrangement asks
 * UIPanelManager for a picker of paper inventories and shows the chosen one through ShowPaper.
 * DoArrange removes one copy, resetting the panel when the stack runs out. ExamResult derives
 * money and fame rewards from the rank's enum value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class ExamResult
{
    public StudentInfo student;
    public ExamRank examRank;
    public int Reward;
    public int FameReward;
    public ExamResult(StudentInfo student, ExamRank examRank)
    {
        this.student = student;
        this.examRank = examRank;
        // A failing rank gives no reward; any other rank pays 10 times its enum value in money and
        // that value in fame, so a value of 3 gives 30 and 3.
        if(examRank.Equals(ExamRank.不及格))
        {
            Reward = 0;
            FameReward = 0;
            return;
        }
        Reward = 10 * (int)examRank;
        FameReward = (int)examRank;
    }
}

[Serializable]
public class StudentMiddleExamResult
{
    public string studentName;
    public string StudentPortraitNo;
    public float Knowlege;
    public int Grade;
    public School school;
    public StudentMiddleExamResult(string studentName, string StudentPortraitNo, float Knowlege, int Grade, School school)
    {
        this.studentName = studentName;
        this.StudentPortraitNo = StudentPortraitNo;
        this.Knowlege = Knowlege;
        this.Grade = Grade;
        this.school = school;
    }
}
public class ExamArrangement : MonoBehaviour
{
    public ShowGood showGood;
    public Text PaperName;
    public Text PaperEffect;
    public void SetThisOriginal()
    {
        showGood.SetShowGoodEmpty();
        PaperName.text = "请选择试卷";
        PaperEffect.text = "";
    }

    public void ShowOneTypeInventoryPanel()
    {
        List<Inventory> oneTypeInventories= InventoryManager.Instance.GetOneTypeInventory(ConsumableType.试卷);
        // The chosen inventory reaches ShowPaper through the callback.
        UIPanelManager.Instantce.ShowSelectOneTypeGoodPanel(oneTypeInventories, (Inventory inventory) => ShowPaper(inventory), "选择试卷");
    }
    void ShowPaper(Inventory inventory)
    {
        showGood.SetShowGood(inventory);
        PaperName.text = inventory.GoodName;
        PaperEffect.text = InventoryManager.Instance.GetGoodDescript(inventory.GoodName);
    }

    public void DoArrange()
    {
        // When LoseGood reports failure, a message asks the player to pick a paper instead.
        if (InventoryManager.Instance.LoseGood(showGood.thisInventory, 1))
        {
            showGood.UpdateDisplay();
            // Once the last copy is used, the panel returns to the same empty state
            // SetThisOriginal sets.
            if (showGood.thisInventory.Amout <= 0)
            {
                showGood.SetShowGoodEmpty();
                PaperName.text = "请选择试卷";
                PaperEffect.text = "";
            }
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("请选择试卷！");
        }
    }
}
