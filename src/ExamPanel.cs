/*
 * Runs the in-class exam scene. ExamBeggin swaps the scene sprite, starts the exam music and
 * grades every student into ClassEventManager's result list at once. While IsExaming is set,
 * Update spawns randomly styled text objects under Content every 0.3 seconds. After six seconds
 * the coroutine passes three callbacks to UIPanelManager.LongTimeActivity: one plays the bell and
 * music, one stops the spawning and switches to the after-exam sprite, and one shows a dialogue
 * whose close opens the result panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class ExamPanel : MonoBehaviour
{
    public GameObject ExamTItle;
    public Image ExameScean;
    public Sprite BeforeExameSprote;
    public Sprite ExamingSprite;
    public Sprite AfterExamSprite;
    public Text MovingWordPrefabs;
    public Transform Content;
    /// <summary>
    /// Seconds accumulated since the last spawned word; it is reset to 0 on each spawn.
    /// </summary>
    float time;
    bool IsExaming;
    /// <summary>
    /// Spawn interval in seconds. The spawning frame adds no deltaTime, so the real gap is the time
    /// needed to pass 0.3 s plus about one frame.
    /// </summary>
    float timer = 0.3f;
    public StudentExamResultPanel resultPanel;
    public ShowExamOverPanel showExamOverPanel;
    private void Update()
    {
        if (IsExaming)
        {
            if (time < timer)
            {
                time += Time.deltaTime;
            }
            else
            {
                GenerateMovingWord();
                time = 0;
            }
        }

    }
    private void GenerateMovingWord()
    {
        // Screen.height / 2 is integer division done before the float conversion, so an odd height
        // of 1081 gives 540. The word starts 150 units left of -width, at a random height between
        // -height and height.
        float height = Screen.height / 2;
        float width = Screen.width / 2;
        Text textobj = Instantiate(MovingWordPrefabs, Content);
        textobj.transform.localPosition = new Vector2(-width-150, UnityEngine.Random.Range(-height, height));
        // Integer Random.Range excludes its maximum, so font size is 50 to 99, color is 1 to 5 and
        // word count is 1 to 3. Every switch case below is reachable, so neither switch needs a
        // default.
        int fontsize = UnityEngine.Random.Range(50, 100);
        int color = UnityEngine.Random.Range(1, 6);
        int wordnum = UnityEngine.Random.Range(1, 4);

        textobj.fontSize = fontsize;
        switch (color)
        {
            case 1:
                textobj.color = Color.blue;
                break;
            case 2:
                textobj.color = Color.cyan;
                break;
            case 3:
                textobj.color = Color.green;
                break;
            case 4:
                textobj.color = Color.white;
                break;
            case 5:
                textobj.color = Color.yellow;
                break;
        }
        switch (wordnum)
        {
            case 1:
                textobj.text = "紧张";
                break;
            case 2:
                textobj.text = "紧张紧张";
                break;
            case 3:
                textobj.text = "紧张紧张紧张";
                break;
        }

    }
    public void ExamBeggin()
    {
        StartCoroutine(DoExamBeggin());
    }
    IEnumerator DoExamBeggin()
    {
        ExameScean.sprite = ExamingSprite;
        IsExaming = true;
        SoundManager.Instance.MusicBeggin("考试", 1f);

        // Grading runs at once, before the 6-second wait, so the results reflect knowledge values
        // at the start of the exam.
        DoExam();
        yield return new WaitForSeconds(6f);
        UIPanelManager.Instantce.LongTimeActivity(() => {
            SoundManager.Instance.PlaySound("上课铃", 1f);
            SoundManager.Instance.MusicBeggin("蝉鸣1",0.5f);
        }, () =>
        {
            IsExaming = false;
            // The spawned words were instantiated as children of Content, so destroying Content
            // removes all of them with it.
            DestroyImmediate(Content.gameObject);
            ExamTItle.gameObject.SetActive(false);
            ExameScean.sprite = AfterExamSprite;

        }, () =>
        {
            // Opening the result panel waits for this dialogue's close callback.
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "试卷都收上来了，看看同学们考得怎么样。", "我", () => {
                ShowExamResult();
            });
        });

    }

    public void ShowExamResult()
    {
        resultPanel.gameObject.SetActive(true);
        resultPanel.SetStudentEventPanel();

    }
    public void ShowShowExamOverPanel()
    {
        showExamOverPanel.gameObject.SetActive(true);
        showExamOverPanel.ShowThis();
    }

    void DoExam()
    {
        // Cleared first, so each exam replaces the previous exam's results instead of adding to
        // them.
        ClassEventManager.Instance.examResults.Clear();
        foreach (StudentInfo studentInfo in GameManager.Instance.StudentList)
        {
            switch (GameManager.Instance.Timer.Year)
            {
                case 1:
                    if (studentInfo.Get考试知识() <= 400f)
                    {
                        //不及格
                        ClassEventManager.Instance.examResults.Add(new ExamResult(studentInfo, ExamRank.不及格));
                    }
                    else
                    {
                        int step = 225;
                        // The cast applies to the difference before dividing, so this is integer
                        // division. Example: knowledge 900 gives 500 / 225 = 2, rank 4; 401 gives
                        // rank 2; 1300 or more gives 6, which is clamped to 5. Passing grades
                        // therefore land on ExamRank values 2 to 5, and the clamp's lower bound is
                        // never reached in this branch.
                        int rank = ((int)(studentInfo.Get考试知识() - 400f) / step) + 2;
                        rank = Mathf.Clamp(rank, 1, 5);
                        ClassEventManager.Instance.examResults.Add(new ExamResult(studentInfo, (ExamRank)rank));
                
                    }
                    break;
                case 2:
                    if (studentInfo.Get考试知识() <= 1000f)
                    {
                        //不及格
                        ClassEventManager.Instance.examResults.Add(new ExamResult(studentInfo, ExamRank.不及格));
                    }
                    else
                    {
                        int step = 750;
                        // Second year uses the same scheme with a 1000 pass line and 750-point
                        // bands: 2500 gives 1500 / 750 = 2, rank 4, and 4000 or more clamps to 5.
                        int rank = ((int)(studentInfo.Get考试知识() - 1000f) / step) + 2;
                        rank = Mathf.Clamp(rank, 1, 5);
                        ClassEventManager.Instance.examResults.Add(new ExamResult(studentInfo, (ExamRank)rank));

                    }
                    break;
                case 3:
                    if (studentInfo.Get考试知识() <= 3200f)
                    {
                        //不及格
                        ClassEventManager.Instance.examResults.Add(new ExamResult(studentInfo, ExamRank.不及格));
                    }
                    else
                    {
                        int step = 1200;
                        // Third year uses a 3200 pass line and 1200-point bands: 5000 gives 1800 /
                        // 1200 = 1, rank 3.
                        int rank = ((int)(studentInfo.Get考试知识() - 3200f) / step) + 2;
                        rank = Mathf.Clamp(rank, 1, 5);
                        ClassEventManager.Instance.examResults.Add(new ExamResult(studentInfo, (ExamRank)rank));

                    }
                    break;
                default:
                    // Years other than 1 to 3 only log an error, so those students get no entry in
                    // examResults.
                    Debug.LogError("暂时没做到这部分。");
                    break;
            }

        }
    }
}
