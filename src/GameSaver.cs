/*
 * Serializable snapshot of one save, held in public fields with no logic of its own. It covers the
 * scene point, class and course state, exam results, player stats and inventory, letters, notes,
 * farm progress and per-character data.
 */
using System.Collections.Generic;

[System.Serializable]
public class GameSaver
{
    //场景信息
    public SaverPoint saverPoint;
    //游戏全局信息
    public List<StudentInfo> CurrentTeachingStudentList;//班级学生
    public TimeSystem timeSystem;
    public List<RepairInfo> repairInfoList;
    public bool IsFirstTimeToCanteen;
    public bool IsFirstTimeToFarm;
    /// <summary>
    /// Settings travel with the save as a list of named entries.
    /// </summary>
    public List<GameSettings> GameSettings; 

    //班级相关内容
    //课程表相关
    public Global.Course CurrentYuwenCourse;
    public Global.Course CurrentShuxueCourse;
    public Global.Course CurrentYinyuCourse;
    public Global.Course CurrentCourse;
    public List<ExamResult> examResults;
    public List<StudentMiddleExamResult> studentMiddleExamList;
    public List<StudentMorningEventAndStudentSaver> studentMorningEventAndStudentSaverList;
    //课程完成相关
    public bool IsYuwenCourseFinish;
    public bool IsShuxueCourseFinish;
    public bool IsYinyuCourseFinish;
    public int RestProces;
    public bool FirstTimeCompleteCourse;
    public bool FirstTimeToExam;
    public int 知识Buff;
    public int ClassProgressAdd;
    //玩家相关
    public string PlayerName;
    public int ActionPoint;
    public int Money;
    public int Fame;
    public BuffValue buffValue;
    public List<PlayerProperty> playerPropertyList;
    public List<Inventory> MyINventoryList;
    //信件相关
    public LetterCommander letterCommander;
    public List<Letter> TodayLetterList;
    //笔记相关
    public List<Node> TodayNoteList;
    //农场相关信息
    /// <summary>
    /// 农田进度信息
    /// </summary>
    public List<FarmVegetableSaver> farmVegetableSaverList;
    /// <summary>
    /// 今天农田委托信息
    /// </summary>
    public List<CharacterDelegate> TodayDelegateList;
    //人物信息
    /// <summary>
    /// 根据人物来存档
    /// </summary>
    public List<CharacterSaver> characterSaverList; 
    /// <summary>
    /// Leaves every field at its default, with lists and objects null, so whatever builds or loads
    /// a save must fill them.
    /// </summary>
    public GameSaver()
    {
        
    }
}
