/*
 * Loads classroom content from XML settings into lists at startup, then builds each day's lesson
 * as a ClassProcess: a chain of SingleProcess steps that ClassContinue shows one at a time. Player
 * choices arrive as Options whose OptionEffect text, in the form "key：value，key：value" with
 * full-width separators, DoEffect applies to the seated students, and GetOptionEffectStr turns
 * into a short preview. Bracketed labels in event and option text are swapped for lesson data by
 * ClassSentenceConvert and OptionSentenceConvert. InitClassManager must run before any other call,
 * an Arrange method must fill TodayClassProcess before a lesson starts, and students must be
 * seated into NoEmptySit before effects run.
 */
using MyTool;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System;
using System.Text;
using System.Reflection;
using UnityEngine.UI;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

/// <summary>
/// Single scene object that holds the loaded content lists and the state of the current lesson,
/// course progress and morning events; other code reaches it through Instance.
/// </summary>
public class ClassEventManager : MonoBehaviour
{
    /// <summary>
    /// These six lists are filled only by LoadClassContent, which sorts each parsed event by its
    /// ClassEventType; the arrange methods then filter them by category or event name.
    /// </summary>
    [HideInInspector]
    public List<SingleClassEvent> 开始之前List = new List<SingleClassEvent>();
    [HideInInspector]
    public List<SingleClassEvent> 课堂介绍List = new List<SingleClassEvent>();
    [HideInInspector]
    public List<SingleClassEvent> 课堂内容List = new List<SingleClassEvent>();
    [HideInInspector]
    public List<SingleClassEvent> 随机事件List = new List<SingleClassEvent>();
    [HideInInspector]
    public List<SingleClassEvent> 课堂结束List = new List<SingleClassEvent>();
    [HideInInspector]
    public List<SingleClassEvent> 布置作业List = new List<SingleClassEvent>();
    /// <summary>
    /// Every ClassTarget from ClassTargetSetting, whatever its category; selectClassTarget picks a
    /// random one matching the lesson's category.
    /// </summary>
    [HideInInspector]
    public List<ClassTarget> AllClassTargetList = new List<ClassTarget>();
    [HideInInspector]
    public List<AncientPoems> PoemsList = new List<AncientPoems>();
    [HideInInspector]
    public List<Course> CourseList = new List<Course>();
    [HideInInspector]
    public List<StudentMorningEvent> StudentMorningEventList = new List<StudentMorningEvent>();
    /// <summary>
    /// Rebuilt from scratch by ArrangeTodayStudentMorningEvent, one entry per student, and read by
    /// GetStudentMorningOneSentenceEventStr, which expects it to be filled for the same day.
    /// </summary>
    [HideInInspector]
    public List<StudentMorningEventAndStudent> StudentEventAndStudentList = new List<StudentMorningEventAndStudent>();
    [HideInInspector]
    public List<OutsideActivity> OutsideActivityList = new List<OutsideActivity>();
    /// <summary>
    /// Set in Awake by the first instance that wakes; any later instance leaves it unchanged.
    /// </summary>
    public static ClassEventManager Instance;
    [HideInInspector]
    public ClassEventDisplayBoard classEventDisplayBoard;
    /// <summary>
    /// The lesson now running: set by each Arrange method, stepped through by ClassContinue, and
    /// read by the label converters for the target name, writer and questions.
    /// </summary>
    [HideInInspector]
    public ClassProcess TodayClassProcess;


    /// <summary>
    /// Seats filled in list order by SitStudentImmidiatly, so it needs at least as many entries as
    /// GameManager.Instance.StudentList has students.
    /// </summary>
    [HideInInspector]
    public List<StudentSit> SitList;
    /// <summary>
    /// Seats currently holding a student; every effect coroutine and the per-student effect cases
    /// in DoEffect loop over this list.
    /// </summary>
    [HideInInspector]
    public List<StudentSit> NoEmptySit;


    [HideInInspector]
    public ClassEvent ClassEventPanel;
    [HideInInspector]
    public CourseType thisClassType;
    public bool FirstTimeCompleteCourse = false;
    public bool FirstTimeToMiddleExam = false;
    public CurrentDayHomeWork currentDayHomeWork;

    /// <summary>
    /// Candidate names for the 随机诗人 label; the converters avoid returning the entry equal to the
    /// lesson's writer by stepping to a neighbouring index.
    /// </summary>
    public string[] 诗人库 = new string[]
    {
        "李白","曹操","杜甫","李商隐","屈原","王维"
    };
    public string[] 作家库 = new string[]
    {
        "海子","何其芳","李清照","鲁迅","莎士比亚","林语堂","老舍"
    };
    public string[] 文言文作家库 = new string[]
    {
        "刘义庆","诸葛亮","蒲松龄","鲁迅","莎士比亚","林语堂","老舍"
    };


    /// <summary>
    /// Course picked through SetCurrenCourse for today's lesson; DoArrangeTodayClass parses its
    /// CourseName as a category, and CourseUpgrade clears it back to null.
    /// </summary>
    [HideInInspector]
    public Course CurrentCourse = null;
    /// <summary>
    /// Added to every per-lesson progress gain in Get单次进度获取; reset to 0 by NewGameYearBeggin.
    /// </summary>
    [HideInInspector]
    public int ClassProgressAdd = 0;

    /// <summary>
    /// Filled by DoCourseReward and handed to ShowTestClassOverPanel in TestClassProcess; it is
    /// cleared at the start of each reward pass.
    /// </summary>
    List<TestStudentValue> testStudentValues = new List<TestStudentValue>();
    /// <summary>
    /// Each of the three subjects keeps its current course and a finish flag; CourseUpgrade
    /// advances the course or sets the flag, and CheckCourseIsComplete reads the flags.
    /// </summary>
    [HideInInspector]
    public Course CurrentYuwenCourse;
    [HideInInspector]
    public bool yuwenCourseFinish;
    [HideInInspector]
    public Course CurrentShuxueCourse;
    [HideInInspector]
    public bool shuxueCourseFinish;
    [HideInInspector]
    public Course CurrentYinyuCourse;
    [HideInInspector]
    public bool yinyuCourseFinish;
    /// <summary>
    /// Progress left over past a course's limit, computed in CourseUpgrade; half of it, rounded
    /// down, is carried into the next course by SetCurrenCourse.
    /// </summary>
    public int RestProcess = 0;//课程补正

    /// <summary>
    /// Both values are added into Get单次知识获取; NewGameYearBeggin resets only 知识Buff.
    /// </summary>
    [HideInInspector]
    public int 知识Buff = 0;
    [HideInInspector]
    public int 知识临时Buff = 0;

    [HideInInspector]
    public List<ChattingEvent> ChattingEventList = new List<ChattingEvent>();
    public List<WorldActivity> WorldActivityList = new List<WorldActivity>();



    public string[] XitijiangjieNormalResult = new string[]
    {
        "听懂了你的讲解，有不少收获，",
    };
    public string[] XitijiangjieGoodResult = new string[]
    {
        "听了你的讲解，他感觉醍醐灌顶，",
    };

    public string[] SmallExamNormalResult = new string[]
       {
        "，",

      
       };
    public string[] SmallExamGoodResult;


    public List<ExamResult> examResults = new List<ExamResult>();
    public List<StudentMiddleExamResult> studentMiddleExamResultList = new List<StudentMiddleExamResult>();
    public List<StudentMiddleExamResult> studentLastMiddleExamResultList = new List<StudentMiddleExamResult>();


    /// <summary>
    /// Keeps only the first instance in Instance so later copies do not replace the shared
    /// reference.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }



    /// <summary>
    /// Index of the next step of TodayClassProcess to show; reset to 0 by ClassBeggin and
    /// SetClassBegginInfo.
    /// </summary>
    private int classEventIndex;

    /// <summary>
    /// Step last shown by ClassContinue; SelectOption applies effects against it, which supplies
    /// the student name for the 同学 keys.
    /// </summary>
    public SingleProcess CurrentProcess;
    public Activity activity;
    /// <summary>
    /// Set by ArrangeTodayExamEvent; its PaperName and CourseNo feed the 小测验 effect value and the
    /// 试卷 and 试卷名 labels.
    /// </summary>
    public ReviewInfo TodayReviewInfo;

    /// <summary>
    /// Each loader appends to its list without clearing it, so this must run once per session;
    /// LoadCourse must come before the three GetCourse(1, …) calls, which search CourseList and
    /// would return null on an empty list.
    /// </summary>
    public void InitClassManager()
    {
        LoadPoems();
        LoadClassContent();
        LoadCourse();
        LoadClassTarget();
        LoadStudentMorningEvent();
        LoadOutsideActivitySetting();
        LoadChattingEvent();
        LoadWorldActivitiesSetting();
        FirstTimeCompleteCourse = false;
        FirstTimeToMiddleExam = false;
        activity = new Activity();
        CurrentYuwenCourse = GetCourse(1, CourseType.语文课);
        CurrentShuxueCourse = GetCourse(1, CourseType.数学课);
        CurrentYinyuCourse = GetCourse(1, CourseType.英语课);
        yuwenCourseFinish = false;
        shuxueCourseFinish = false;
        yinyuCourseFinish = false;
        CurrentCourse = null;
    }
    /// <summary>
    /// Resets yearly progress to the level 1 courses while keeping all loaded content; unlike
    /// InitClassManager it also zeroes 知识Buff and ClassProgressAdd, and leaves RestProcess and
    /// 知识临时Buff as they are.
    /// </summary>
    public void NewGameYearBeggin()
    {
        FirstTimeCompleteCourse = false;
        FirstTimeToMiddleExam = false;
        CurrentYuwenCourse = GetCourse(1, CourseType.语文课);
        CurrentShuxueCourse = GetCourse(1, CourseType.数学课);
        CurrentYinyuCourse = GetCourse(1, CourseType.英语课);
        yuwenCourseFinish = false;
        shuxueCourseFinish = false;
        yinyuCourseFinish = false;
        CurrentCourse = null;
        知识Buff = 0;
        ClassProgressAdd = 0;
    }

    //读取所有课分类
    private void LoadClassContent()
    {

        // Each Catogery element supplies a ClassCatogery through its Type attribute, and every
        // ClassEvent found at any depth beneath it inherits that category.
        XmlNode XmlData = GameManager.LoadXml("ClassContentSetting");
        XmlNodeList Catogeries;
        Catogeries = XmlData.SelectNodes("descendant::Catogery");
        foreach (XmlNode Catogery in Catogeries)
        {
            string CatogeryTypeStr = ((XmlElement)Catogery).GetAttribute("Type");
            // Enum.Parse throws on a Type attribute that is not a ClassCatogery member name, which
            // stops the whole load.
            ClassCatogery normalCatogeryType = (ClassCatogery)System.Enum.Parse(typeof(ClassCatogery), CatogeryTypeStr);

            XmlNodeList ClassEvents = Catogery.SelectNodes("descendant::ClassEvent");

            foreach (XmlNode ClassEvent in ClassEvents)
            {

                // EventType and RandomType attributes must both be present and name enum members,
                // even for events that are not random, since both are parsed unconditionally.
                ClassEventType classEventType = (ClassEventType)System.Enum.Parse(typeof(ClassEventType), ((XmlElement)ClassEvent).GetAttribute("EventType"));
                RandomEventType randomEventType = (RandomEventType)System.Enum.Parse(typeof(RandomEventType), ((XmlElement)ClassEvent).GetAttribute("RandomType"));
                string EventName = ((XmlElement)ClassEvent).GetAttribute("EventName");
                // A missing child element makes SelectSingleNode return null, so InnerText throws;
                // every event needs ClassDestcript and every option needs all four child elements.
                string EventDescript = ClassEvent.SelectSingleNode("./ClassDestcript").InnerText;
                XmlNodeList OptionSetting = ClassEvent.SelectNodes("descendant::Option");
                List<Options> options = new List<Options>();
                foreach (XmlNode option in OptionSetting)
                {
                    string OptionName = ((XmlElement)option).GetAttribute("OptionName");
                    string OptionDescript = option.SelectSingleNode("./OptionDescript").InnerText;
                    // OptionCost must be plain integer text for int.Parse.
                    int OptionCost = int.Parse(option.SelectSingleNode("./OptionCost").InnerText);
                    string OptionEffect = option.SelectSingleNode("./OptionEffect").InnerText;
                    string OptionResult = option.SelectSingleNode("./OptionResult").InnerText;
                    Options oneOption = new Options(OptionName, OptionDescript, OptionEffect, OptionCost, OptionResult);
                    options.Add(oneOption);
                }
                SingleClassEvent singleClassEvent = new SingleClassEvent(normalCatogeryType, classEventType, randomEventType, EventName, EventDescript, options);
                // Routes the event to the list for its stage; an event type outside these six
                // cases is built but kept in no list.
                switch (singleClassEvent.ClassEventType)
                {
                    case ClassEventType.开始之前:
                        开始之前List.Add(singleClassEvent);
                        break;
                    case ClassEventType.课堂介绍:
                        课堂介绍List.Add(singleClassEvent);
                        break;
                    case ClassEventType.课堂内容:
                        课堂内容List.Add(singleClassEvent);
                        break;
                    case ClassEventType.随机事件:
                        随机事件List.Add(singleClassEvent);
                        break;
                    case ClassEventType.课堂结束:
                        课堂结束List.Add(singleClassEvent);
                        break;
                    case ClassEventType.布置作业:
                        布置作业List.Add(singleClassEvent);
                        break;

                }
            }
        }
    }
    /// <summary>
    /// Each Target element groups ClassTarget entries under the ClassCatogery in its attribute;
    /// each ClassTarget carries a Writer and an ordered list of 问题 questions.
    /// </summary>
    private void LoadClassTarget()
    {
        XmlNode XmlData = GameManager.LoadXml("ClassTargetSetting");
        XmlNodeList writes;
        writes = XmlData.SelectNodes("descendant::Target");
        foreach (XmlNode write in writes)
        {
            string ClassCatogeryStr = ((XmlElement)write).GetAttribute("ClassCatogery");
            ClassCatogery clssCatogery = (ClassCatogery)System.Enum.Parse(typeof(ClassCatogery), ClassCatogeryStr);

            XmlNodeList works = write.SelectNodes("descendant::ClassTarget");

            foreach (XmlNode work in works)
            {
                string Name = ((XmlElement)work).GetAttribute("Name");

                string Writer = work.SelectSingleNode("./Writer").InnerText;
                List<Question> questions = new List<Question>();
                // Question order in the XML is kept, and the converters address questions by index
                // 0, 1 and 2, so a target used with those labels needs that many questions.
                XmlNodeList questionList = work.SelectNodes("descendant::问题");
                foreach (XmlNode question in questionList)
                {
                    string Type = ((XmlElement)question).GetAttribute("Type");
                    QuestionType trueType = (QuestionType)System.Enum.Parse(typeof(QuestionType), Type);
                    string Content = question.SelectSingleNode("./Content").InnerText;
                    string WrongAnscer = question.SelectSingleNode("./WrongAnscer").InnerText;
                    string TrueAnsder = question.SelectSingleNode("./TrueAnscer").InnerText;
                    string TrueResponse = question.SelectSingleNode("./TrueResponse").InnerText;
                    string WrongResponse = question.SelectSingleNode("./WrongResponse").InnerText;
                    Question question1 = new Question(trueType, Content, WrongAnscer, TrueAnsder, TrueResponse, WrongResponse);
                    questions.Add(question1);
                }
                ClassTarget classTarget = new ClassTarget(Name, clssCatogery, questions, Writer);

                AllClassTargetList.Add(classTarget);
            }
        }
    }
    /// <summary>
    /// Each Activity element yields one OutsideActivity with its two integer costs and three lists
    /// of result texts.
    /// </summary>
    private void LoadOutsideActivitySetting()
    {
        XmlNode XmlData = GameManager.LoadXml("OutsideActivitySetting");
        XmlNodeList activities;
        activities = XmlData.SelectNodes("descendant::Activity");
        foreach (XmlNode activity in activities)
        {
            string name = ((XmlElement)activity).GetAttribute("Name");
            int actionConsum = int.Parse(((XmlElement)activity).GetAttribute("ActionConsum"));
            int materialConsum = int.Parse(((XmlElement)activity).GetAttribute("MaterialConsum"));

            List<string> normalResult = new List<string>();
            List<string> goodResult = new List<string>();
            List<string> badResult = new List<string>();
            // All three result containers must exist, and every child node inside them must be an
            // element, since each is cast to XmlElement to read its Content attribute.
            XmlNodeList normalResults = activity.SelectSingleNode("descendant::NormalResults").ChildNodes;
            XmlNodeList goodResults = activity.SelectSingleNode("descendant::GoodResults").ChildNodes;
            XmlNodeList badResults = activity.SelectSingleNode("descendant::BadResults").ChildNodes;
            foreach (XmlNode result in normalResults)
            {
                normalResult.Add(((XmlElement)result).GetAttribute("Content"));
            }
            foreach (XmlNode result in goodResults)
            {
                goodResult.Add(((XmlElement)result).GetAttribute("Content"));
            }
            foreach (XmlNode result in badResults)
            {
                badResult.Add(((XmlElement)result).GetAttribute("Content"));
            }
            OutsideActivity outsideActivity = new OutsideActivity(name, actionConsum, materialConsum, normalResult, goodResult, badResult);
            OutsideActivityList.Add(outsideActivity);
        }
    }
    /// <summary>
    /// Builds the course ladder; each Course has a type, a level and the reward strings read by
    /// DoCourseReward and DoCourseEffect, and levels of one type are expected to run 1, 2, 3
    /// without gaps for GetTheNextLevelCourse.
    /// </summary>
    private void LoadCourse()
    {
        XmlNode XmlData = GameManager.LoadXml("CourseSetting");
        XmlNodeList courses;
        courses = XmlData.SelectNodes("descendant::Course");
        foreach (XmlNode course in courses)
        {
            CourseType courseType = (CourseType)System.Enum.Parse(typeof(CourseType), course.SelectSingleNode("./Coursetype").InnerText);
            string Name = ((XmlElement)course).GetAttribute("Name");
            int CourseLevel = int.Parse(course.SelectSingleNode("./CourseLevel").InnerText);
            string CourseSingleReward = course.SelectSingleNode("./CourseSingleReward").InnerText;
            string CourseFinishReward = course.SelectSingleNode("./CourseFinishReward").InnerText;
            Course course1 = new Course(courseType, CourseLevel, Name, CourseSingleReward, CourseFinishReward);
            CourseList.Add(course1);
        }
    }
    /// <summary>
    /// The outer element's Name becomes the event's group string and each inner Event's Name its
    /// own name; GetStudentMorningEvent looks events up by that group string plus either the name
    /// or the good/bad type.
    /// </summary>
    private void LoadStudentMorningEvent()
    {
        XmlNode XmlData = GameManager.LoadXml("StudentMorningEvent");
        XmlNodeList studentMorningEvents;
        studentMorningEvents = XmlData.SelectNodes("descendant::StudentMorningEvent");
        foreach (XmlNode studentMorningEvent in studentMorningEvents)
        {
            string EventTypeStr = ((XmlElement)studentMorningEvent).GetAttribute("Name");
            XmlNodeList events = studentMorningEvent.SelectNodes("descendant::Event");
            foreach (XmlNode EventOne in events)
            {
                string EventName = ((XmlElement)EventOne).GetAttribute("Name");
                string Effect = ((XmlElement)EventOne).GetAttribute("Effect");
                EventType eventType = (EventType)System.Enum.Parse(typeof(EventType), ((XmlElement)EventOne).GetAttribute("Type"));
                List<string> Content = new List<string>();
                XmlNodeList ContentList = EventOne.SelectNodes("descendant::Content");
                foreach (XmlNode content in ContentList)
                {
                    Content.Add(content.InnerText);
                }
                StudentMorningEvent studentMorningEvent1 = new StudentMorningEvent(EventTypeStr, EventName, Effect, Content, eventType);
                StudentMorningEventList.Add(studentMorningEvent1);
            }
        }
    }
    /// <summary>
    /// Linear search for the same course type one level higher, taking the first match in load
    /// order; null means the course was the last of its type, which CourseUpgrade reads as the
    /// subject being finished.
    /// </summary>
    public Course GetTheNextLevelCourse(Course BeforeCourse)
    {
        foreach (var course in CourseList)
        {
            if (course.CourseLevel == BeforeCourse.CourseLevel + 1 && BeforeCourse.courseType == course.courseType)
            {
                return course;
            }
        }
        return null;
    }
    /// <summary>
    /// True only when all three subject flags are set; any one unfinished subject returns false.
    /// </summary>
    public bool CheckCourseIsComplete()
    {
        if (!yuwenCourseFinish)
        {
            return false;
        }
        if (!shuxueCourseFinish)
        {
            return false;
        }
        if (!yinyuCourseFinish)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Every Poem element must have Writer, 问题, WrongAnscer and TrueAnscer children, read in that
    /// order into an AncientPoems entry.
    /// </summary>
    private void LoadPoems()
    {
        XmlNode XmlData = GameManager.LoadXml("PoemsSetting");
        XmlNodeList works;
        works = XmlData.SelectNodes("descendant::Poem");
        foreach (XmlNode work in works)
        {
            string Name = ((XmlElement)work).GetAttribute("Name");

            string Writer = work.SelectSingleNode("./Writer").InnerText;
            string Content = work.SelectSingleNode("./问题").InnerText;
            string WrongAnscer = work.SelectSingleNode("./WrongAnscer").InnerText;
            string TrueAnscer = work.SelectSingleNode("./TrueAnscer").InnerText;
            AncientPoems ancientPoems = new AncientPoems(Name, Writer, Content, WrongAnscer, TrueAnscer);
            PoemsList.Add(ancientPoems);
        }
    }

    /// <summary>
    /// Level 0 is treated as locked: a message is shown and nothing else happens. Otherwise
    /// LongTimeActivity receives two callbacks, one that closes the morning UI and applies the
    /// course reward, one that shows a closing line and then the result panel with
    /// testStudentValues.
    /// </summary>
    public void TestClassProcess(Course course)
    {
        if (course.CourseLevel==0)
        {
            UIPanelManager.Instantce.ShowGlobalMessage("课程未解锁！");
            return;
        }
        UIPanelManager.Instantce.LongTimeActivity(null, () =>
         {
             UIPanelManager.Instantce.CloseClassMorningUI();
             DoCourseReward(course);
         }, () =>
         {
             DialogeManeger.Instance.ShowDialogue(WordType.Myword, "呼，今天的课堂内容讲完了，希望今天大家能有所收获。", "我",
                           () =>
                           { UIPanelManager.Instantce.ShowTestClassOverPanel(testStudentValues); }
                               );
         });
    }
    /// <summary>
    /// CourseSingleReward has the form name：amount with a full-width colon; for "理解力：2" every
    /// student gains 2 of 理解力 and the returned gain is recorded with the fixed values -2 and 0. A
    /// name outside the three cases records nothing for that student.
    /// </summary>
    private void DoCourseReward(Course course)
    {
        testStudentValues.Clear();
        foreach (StudentInfo studentInfo in GameManager.Instance.StudentList)
        {
            // The split is repeated for each student although the reward string is the same;
            // rewardParts[1] must exist and parse as a float for the three known names.
            string[] rewardParts = course.CourseSingleReward.Split(new char[]{ '：' });
            string KnowlegeNameStr = rewardParts[0];
            switch (KnowlegeNameStr)
            {
                case "理解力":
                    float value = studentInfo.GainKownlege(float.Parse(rewardParts[1]), KnowlegeType.理解力);
                    TestStudentValue KnowledgeTest = new TestStudentValue(studentInfo, KnowlegeType.理解力, value, -2, 0);
                    testStudentValues.Add(KnowledgeTest);
                    break;
                case "运算力":
                    float value2 = studentInfo.GainKownlege(float.Parse(rewardParts[1]), KnowlegeType.运算力);
                    TestStudentValue KnowledgeTest2 = new TestStudentValue(studentInfo, KnowlegeType.运算力, value2, -2, 0);
                    testStudentValues.Add(KnowledgeTest2);
                    break;
                case "记忆力":
                    float value3 = studentInfo.GainKownlege(float.Parse(rewardParts[1]), KnowlegeType.记忆力);
                    TestStudentValue KnowledgeTest3 = new TestStudentValue(studentInfo, KnowlegeType.记忆力, value3, -2, 0);
                    testStudentValues.Add(KnowledgeTest3);
                    break;
            }
        }

    }
    /// <summary>
    /// Returns a new list with the events of one category, leaving the source untouched; callers
    /// that then pick a random element need at least one match, since indexing an empty list
    /// throws.
    /// </summary>
    public List<SingleClassEvent> GetEventListByClassCatogery(List<SingleClassEvent> OriginList, ClassCatogery catogery)
    {
        List<SingleClassEvent> list = new List<SingleClassEvent>();
        foreach (var classEvent in OriginList)
        {
            if (classEvent.classCatogery == catogery)
            {
                list.Add(classEvent);
            }
        }
        return list;
    }
    /// <summary>
    /// Same filter as above but by exact EventName, used by the exam arrangement to collect all
    /// variants of one named step.
    /// </summary>
    public List<SingleClassEvent> GetEventListByEventName(List<SingleClassEvent> OriginList, string EventName)
    {
        List<SingleClassEvent> list = new List<SingleClassEvent>();
        foreach (var classEvent in OriginList)
        {
            if (classEvent.EventName == EventName)
            {
                list.Add(classEvent);
            }
        }
        return list;
    }
    /// <summary>
    /// Carries half of any leftover progress into the chosen course, using integer division:
    /// RestProcess 7 adds 3 and the remaining 1 is dropped when RestProcess is zeroed. Zero or
    /// negative RestProcess is left untouched.
    /// </summary>
    public void SetCurrenCourse(Course course)
    {
        CurrentCourse = course;
        if (RestProcess > 0)
        {
            CurrentCourse.TeachProcess += RestProcess/2;
            RestProcess = 0;
        }
    }
    /// <summary>
    /// Requires CurrentCourse to be set. When no higher level exists, the finish flag of that
    /// subject is set; otherwise whichever of the three subject slots shares the next course's type
    /// moves up to it.
    /// </summary>
    public void CourseUpgrade()
    {
        
        Course rightNextLeverCourse = GetTheNextLevelCourse(CurrentCourse);

        if (rightNextLeverCourse == null)
        {
            switch (CurrentCourse.courseType)
            {
                case CourseType.数学课:
                    shuxueCourseFinish = true;
                    break;

                case CourseType.英语课:
                    yinyuCourseFinish = true;
                    break;

                case CourseType.语文课:
                    yuwenCourseFinish = true;
                    break;
            }

        }
        else
        {

            if (CurrentYuwenCourse.courseType == rightNextLeverCourse.courseType)
            {
                CurrentYuwenCourse = rightNextLeverCourse;
            }
            if (CurrentShuxueCourse.courseType == rightNextLeverCourse.courseType)
            {
                CurrentShuxueCourse = rightNextLeverCourse;
            }
            if (CurrentYinyuCourse.courseType == rightNextLeverCourse.courseType)
            {
                CurrentYinyuCourse = rightNextLeverCourse;
            }
        }

        // Runs on the course just completed, since CurrentCourse is only cleared afterwards; the
        // overflow is then measured against that course's limit, so TeachProcess 130 with a limit
        // of 120 stores 10, of which SetCurrenCourse later adds 5.
        CurrentCourse.DoCourseEffect();
        RestProcess = CurrentCourse.TeachProcess- CurrentCourse.GetThisCourseProcessLimit();
        CurrentCourse = null;

    }

    /// <summary>
    /// Rebuilds StudentEventAndStudentList for today. The three special days give every student the
    /// fixed 准时 entry plus a 第一堂课 or 放假归来 entry marked 好; on other days each student's Get单独事件()
    /// result chooses the entry within the 是否迟到 and 家庭作业 groups.
    /// </summary>
    public void ArrangeTodayStudentMorningEvent()
    {
        StudentEventAndStudentList.Clear();
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.第一年第一天))
        {
            foreach (var student in GameManager.Instance.StudentList)
            {

                // A lookup that finds nothing logs an error and passes null into the pair, so
                // these named entries must exist in StudentMorningEvent.
                StudentMorningEventAndStudent studentMorningEventAndStudent = new StudentMorningEventAndStudent(EventType.好, GetStudentMorningEvent("是否迟到", "准时"), GetStudentMorningEvent("第一堂课", "通用")
                                                                                                            , student);
                StudentEventAndStudentList.Add(studentMorningEventAndStudent);
            }
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新游戏第一天))
        {
            foreach (var student in GameManager.Instance.StudentList)
            {

                StudentMorningEventAndStudent studentMorningEventAndStudent = new StudentMorningEventAndStudent(EventType.好, GetStudentMorningEvent("是否迟到", "准时"), GetStudentMorningEvent("第一堂课", "通用")
                                                                                                            , student);
                StudentEventAndStudentList.Add(studentMorningEventAndStudent);
            }
        }
        else if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新学年第一天))
        {
            foreach (var student in GameManager.Instance.StudentList)
            {
                StudentMorningEventAndStudent studentMorningEventAndStudent = new StudentMorningEventAndStudent(EventType.好, GetStudentMorningEvent("是否迟到", "准时"), GetStudentMorningEvent("放假归来", "通用")
                                                                                                            , student);
                StudentEventAndStudentList.Add(studentMorningEventAndStudent);
            }
        }
        else
        {

            foreach (var student in GameManager.Instance.StudentList)
            {
                StudentMorningEventAndStudent studentMorningEventAndStudent = new StudentMorningEventAndStudent(EventType.一般,
                    GetStudentMorningEvent("是否迟到", student.Get单独事件()),
                    GetStudentMorningEvent("家庭作业", student.Get单独事件()), student);
                StudentEventAndStudentList.Add(studentMorningEventAndStudent);
            }
        }
    }
    /// <summary>
    /// Produces one display line per entry of StudentEventAndStudentList and changes the students'
    /// stats while doing so, so each call applies the gains again. Holiday days, the new school
    /// year day and the exam day use fixed texts; every other day applies the homework effect and
    /// daily mood change.
    /// </summary>
    public List<OneSentenceEventStr> GetStudentMorningOneSentenceEventStr()
    {


        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期第一天) || GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.假期最后一天))
        {

            List<OneSentenceEventStr> list = new List<OneSentenceEventStr>();
            foreach (var student in StudentEventAndStudentList)
            {
                string[] beffensFrontString = new string[]
               {
                    "今天是假期，","今天放假,"
               };
                string[] beffensBackString = new string[]
                {
                    "去湖边玩得很开心。",
                    "帮家里人干了好多农活，被大家表扬了。",
                    "去山上挖到了好多竹笋。",
                     "在水渠里发现了好多只泥鳅。",
                     "在田野里捉了几只美丽的蝴蝶。" ,
                     "饱饱的在家里睡了一大觉。"
                };

                string frontStr = beffensFrontString[UnityEngine.Random.Range(0, beffensFrontString.Length)];
                string backStr = beffensBackString[UnityEngine.Random.Range(0, beffensBackString.Length)];
                // The integer overload of Random.Range excludes its upper bound, so the gain is 3
                // or 4; the value shown is the one GainHappinessAndNoDisplay returns.
                int happinessGain = UnityEngine.Random.Range(3, 5);
                string str = "";
                happinessGain = student.Student.GainHappinessAndNoDisplay(happinessGain);
                str = frontStr + student.Student.StudentName + "同学" + backStr + "心情+" + happinessGain.ToString() + "。自学知识+" + student.Student.GetSelfStudy().ToString();
                OneSentenceEventStr oneSentenceEventStr = new OneSentenceEventStr(str, EventType.好);
                list.Add(oneSentenceEventStr);

            }
            return list;
        }
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.新学年第一天))
        {

            List<OneSentenceEventStr> list = new List<OneSentenceEventStr>();
            foreach (var student in StudentEventAndStudentList)
            {
                string[] beffensFrontString = new string[]
               {
                    "开学了，","假期的最后一天,"
               };
                string[] beffensBackString = new string[]
                {
                    "同学赶紧把剩下的假期作业做完。",
                    "磨磨蹭蹭终于写完了假期作业。",
                    "早早地把暑假作业写完了。"

                };

                string frontStr = beffensFrontString[UnityEngine.Random.Range(0, beffensFrontString.Length)];
                string backStr = beffensBackString[UnityEngine.Random.Range(0, beffensBackString.Length)];
                // Yields 20 to 29, added as knowledge and shown as drawn.
                int knowledgeGain = UnityEngine.Random.Range(20, 30);
                string str = "";
                student.Student.GainKownlege(knowledgeGain);
                str = frontStr + student.Student.StudentName + "同学" + backStr + "知识+" + knowledgeGain.ToString();
                OneSentenceEventStr oneSentenceEventStr = new OneSentenceEventStr(str, EventType.好);
                list.Add(oneSentenceEventStr);

            }
            return list;
        }
        if (GameManager.Instance.Timer.GetCurrentDayTimeProcess().Equals(TimeProcess.中考日))
        {

            List<OneSentenceEventStr> list = new List<OneSentenceEventStr>();
            foreach (var student in StudentEventAndStudentList)
            {
                string[] beffensFrontString = new string[]
               {
                    "中考前一晚，"
               };
                string[] beffensBackString = new string[]
                {
                    "复习到好晚，他对明天开始的考试感到紧张。",
                    "拼命看书，他似乎对平时的懒惰感到后悔。",
                    "强迫自己刷了好多题，不知道这会不会对他的中考有帮助。"
                };

                string frontStr = beffensFrontString[UnityEngine.Random.Range(0, beffensFrontString.Length)];
                string backStr = beffensBackString[UnityEngine.Random.Range(0, beffensBackString.Length)];
                // Yields 40 to 49, added as knowledge and shown as drawn.
                int knowledgeGain = UnityEngine.Random.Range(40, 50);
                string str = "";
                student.Student.GainKownlege(knowledgeGain);
                str = frontStr + student.Student.StudentName + "同学" + backStr + "知识+" + knowledgeGain.ToString();
                OneSentenceEventStr oneSentenceEventStr = new OneSentenceEventStr(str, EventType.好);
                list.Add(oneSentenceEventStr);

            }
            return list;
        }

        else
        {
            List<OneSentenceEventStr> list = new List<OneSentenceEventStr>();
            foreach (var student in StudentEventAndStudentList)
            {
                // The homework effect is applied before the texts below read its result strings.
                student.DoHomwWorkEffect();
                string[] beffensString = new string[]
               {
                    "今晚，","一天过去，","今天,"
               };
                string beffenStr = beffensString[UnityEngine.Random.Range(0, beffensString.Length)];
                int trueHappinessChange = student.Student.Get每日心情提高();
                string str = "";
                // The sign chooses the mood wording: a positive change is written with "+", a
                // negative one relies on ToString's own minus sign, as in "心情-3", and zero leaves
                // the mood part out.
                if (trueHappinessChange > 0)
                {
                    str = beffenStr + student.GetHomwWorkStr() + "知识+" + student.GetHomwWorkEffectStr() + "，心情+" + trueHappinessChange.ToString() + "，自学获得知识+" + student.Student.GetSelfStudy().ToString();

                }
                else if (trueHappinessChange < 0)
                {
                    str = beffenStr + student.GetHomwWorkStr() + "知识+" + student.GetHomwWorkEffectStr() + "，心情" + trueHappinessChange.ToString() + "，自学获得知识+" + student.Student.GetSelfStudy().ToString();

                }
                else
                {
                    str = beffenStr + student.GetHomwWorkStr() + "知识+" + student.GetHomwWorkEffectStr() + "，自学获得知识+" + student.Student.GetSelfStudy().ToString();

                }
                OneSentenceEventStr oneSentenceEventStr = new OneSentenceEventStr(str, student.HomeWorkEvent.GoodTypeOrBadType);
                list.Add(oneSentenceEventStr);
            }
            return list;
        }

    }
    /// <summary>
    /// Per-lesson knowledge is 6 plus both buffs plus the player's buff truncated to an int: 知识Buff
    /// 2, 知识临时Buff 1 and a player buff of 1.5 give 6 + 2 + 1 + 1 = 10.
    /// </summary>
    public int Get单次知识获取()
    {
        return 6 + 知识Buff + 知识临时Buff + (int)Player.Instance.buffValue.教学知识获取;
    }
    /// <summary>
    /// Per-lesson progress is 6 plus ClassProgressAdd plus the truncated player buff: 0 and 2.9
    /// give 8.
    /// </summary>
    public int Get单次进度获取()
    {
        return 6 + ClassProgressAdd + (int)Player.Instance.buffValue.教学进度获取;
    }
    /// <summary>
    /// First entry whose group string and name both match; no match logs an error and returns null.
    /// </summary>
    public StudentMorningEvent GetStudentMorningEvent(string EventType, string EventName)
    {
        foreach (StudentMorningEvent studentMorningEvent in StudentMorningEventList)
        {
            if (studentMorningEvent.EventType == EventType && studentMorningEvent.EventName == EventName)
            {
                return studentMorningEvent;
            }
        }
        Debug.LogError("SomethingWrong");
        return null;
    }
    /// <summary>
    /// First entry in the group with the given good/bad type, so when several share a type the one
    /// loaded earliest always wins.
    /// </summary>
    public StudentMorningEvent GetStudentMorningEvent(string EventType, EventType eventType)
    {
        foreach (var item in StudentMorningEventList)
        {
            if (item.EventType == EventType && item.GoodTypeOrBadType == eventType)
            {
                return item;
            }
        }
        Debug.LogError("SomethingWrong");
        return null;
    }

    /// <summary>
    /// Requires CurrentCourse to be set and its CourseName to be a ClassCatogery member name, since
    /// Enum.Parse throws otherwise.
    /// </summary>
    public void DoArrangeTodayClass()
    {

        ArrangeTodayClass((ClassCatogery)System.Enum.Parse(typeof(ClassCatogery), CurrentCourse.CourseName), CurrentCourse.courseType);

    }

    /// <summary>
    /// Builds a normal lesson: one random intro of the category, three content events picked by
    /// RandomTool, plus two picks among the 学生好事件 random events of category 通用. Content and random
    /// picks are shuffled together and the intro placed first, so three and two picks give six
    /// steps; the UI is then told a new lesson begins.
    /// </summary>
    public void ArrangeTodayClass(ClassCatogery catogery, CourseType classType)
    {
        thisClassType = classType;
        List<SingleClassEvent> 课堂介绍事件List = GetEventListByClassCatogery(课堂介绍List, catogery);

        List<SingleClassEvent> 课堂内容事件List = GetEventListByClassCatogery(课堂内容List, catogery);

        // Random.Range(0, Count) on an empty intro list yields 0 and the index throws, so every
        // category used needs at least one intro event.
        SingleProcess 课前2介绍 = new SingleProcess(课堂介绍事件List[UnityEngine.Random.Range(0, 课堂介绍事件List.Count)], "无");

        List<SingleClassEvent> newList = new List<SingleClassEvent>();
        List<int> ints = RandomTool.RandomOutFromList(3, 课堂内容事件List.Count);
        for (int i = 0; i < ints.Count; i++)
        {
            newList.Add(课堂内容事件List[ints[i]]);
        }


        List<SingleProcess> 课堂内容list = new List<SingleProcess>();

        foreach (var item in newList)
        {

            SingleProcess currentContent = new SingleProcess(item, "无");
            课堂内容list.Add(currentContent);

        }

        int times = 2;//生成次数
        List<SingleProcess> 随机事件ns = new List<SingleProcess>();//随机事件必定为积极的随机事件
        foreach (var item in 随机事件List)
        {
            // Only positive random events of the shared 通用 category are eligible here, whatever
            // the lesson's own category.
            if (item.RandomEventType == RandomEventType.学生好事件 && item.classCatogery == ClassCatogery.通用)
            {
                SingleProcess singleProcess = new SingleProcess(item, "无");
                随机事件ns.Add(singleProcess);
            }
        }
        List<int> randomList = RandomTool.RandomOutFromList(times, 随机事件ns.Count);
        foreach (var item in randomList)
        {
            课堂内容list.Add(随机事件ns[item]);
        }

        // Shuffling happens before the intro is added, which keeps the intro fixed as the first
        // step.
        课堂内容list = RandomSort(课堂内容list);

        List<SingleProcess> singles = new List<SingleProcess>();
        singles.Add(课前2介绍);

        int count = 0;
        foreach (var item in 课堂内容list)
        {

            count++;
            UnityEngine.Debug.Log("a" + count);
            singles.Add(item);
        }

        SingleClassEvent current课堂结束事件 = 课堂结束List[UnityEngine.Random.Range(0, 课堂结束List.Count)];
        SingleProcess current布置作业事件 = new SingleProcess(GetClassEvent("家庭作业布置", 布置作业List), "无");

        // The lesson's target is drawn from AllClassTargetList by the same category, and the label
        // converters read from it for the rest of the lesson.
        TodayClassProcess = new ClassProcess(singles, selectClassTarget(catogery), catogery);
        UIPanelManager.Instantce.NewClassBeggin();

    }
    /// <summary>
    /// First-day lesson: a fixed 开始自我介绍 step, a random intro, three content events in the order
    /// RandomTool returns them, and a closing 介绍结束 step taken from 布置作业List. It adds no random
    /// events, does not shuffle and does not set thisClassType.
    /// </summary>
    public void ArrangeFirstDayClass(ClassCatogery catogery)
    {
        List<SingleClassEvent> 课堂介绍事件List = GetEventListByClassCatogery(课堂介绍List, catogery);

        List<SingleClassEvent> 课堂内容事件List = GetEventListByClassCatogery(课堂内容List, catogery);

        SingleProcess 开始之前 = new SingleProcess(GetClassEvent("开始自我介绍", 开始之前List), "无");
        UnityEngine.Debug.Log(课堂介绍事件List.Count);
        SingleProcess 课前2介绍 = new SingleProcess(课堂介绍事件List[UnityEngine.Random.Range(0, 课堂介绍事件List.Count)], "无");

        List<SingleClassEvent> newList = new List<SingleClassEvent>();
        List<int> ints = RandomTool.RandomOutFromList(3, 课堂内容事件List.Count);
        for (int i = 0; i < ints.Count; i++)
        {
            newList.Add(课堂内容事件List[ints[i]]);
        }


        List<SingleProcess> 课堂内容list = new List<SingleProcess>();

        foreach (var item in newList)
        {

            SingleProcess currentContent = new SingleProcess(item, "无");
            课堂内容list.Add(currentContent);

        }

        List<SingleProcess> singles = new List<SingleProcess>();
        singles.Add(开始之前);
        singles.Add(课前2介绍);
        foreach (var item in 课堂内容list)
        {

            singles.Add(item);
        }

        SingleProcess 介绍结束 = new SingleProcess(GetClassEvent("介绍结束", 布置作业List), "无");
        singles.Add(介绍结束);

        TodayClassProcess = new ClassProcess(singles, selectClassTarget(catogery), catogery);
        UIPanelManager.Instantce.NewClassBeggin();

    }
    /// <summary>
    /// First event whose EventName matches; no match logs an error and returns null, which then
    /// goes into the SingleProcess built from it.
    /// </summary>
    private SingleClassEvent GetClassEvent(string EventName, List<SingleClassEvent> singleClassEvents)
    {
        foreach (var item in singleClassEvents)
        {
            if (EventName == item.EventName)
            {
                return item;
            }
        }
        Debug.LogError("找不到对象！");
        return null;
    }
    /// <summary>
    /// Uniform pick among the targets of one category; with no matching target, index 0 of an empty
    /// list throws.
    /// </summary>
    private ClassTarget selectClassTarget(ClassCatogery classCatogery)//选择上课的诗文内容
    {
        Debug.Log(classCatogery.ToString());
        List<ClassTarget> targets = new List<ClassTarget>();
        foreach (var item in AllClassTargetList)
        {
            if (item.targetType == classCatogery)
            {
                targets.Add(item);
            }
        }
        return targets[UnityEngine.Random.Range(0, targets.Count)];
    }
    /// <summary>
    /// Uniform pick from PoemsList, which must not be empty.
    /// </summary>
    private AncientPoems RandomSelectPoems()//选择上课的诗文内容
    {

        return PoemsList[UnityEngine.Random.Range(0, PoemsList.Count)];
    }
    /// <summary>
    /// Reorders the steps by the index list from RandomOutFromList, so the result holds as many
    /// entries as that list returns.
    /// </summary>
    private List<SingleProcess> RandomSort(List<SingleProcess> classProcesses)
    {
        List<int> oldInt = RandomTool.RandomOutFromList(classProcesses.Count, classProcesses.Count);
        List<SingleProcess> newClassProcesses = new List<SingleProcess>();
        for (int i = 0; i < oldInt.Count; i++)
        {
            newClassProcesses.Add(classProcesses[oldInt[i]]);
        }
        return newClassProcesses;
    }
    /// <summary>
    /// The integer is cast directly to RandomEventType, so it must be the numeric value of a member
    /// that at least one random event uses, or the final index throws.
    /// </summary>
    private SingleClassEvent GetStudentRandomEvent(int DetemineStudentEventValue)//随机选择随机事件的消极和积极
    {
        List<SingleClassEvent> singleClassEvents = new List<SingleClassEvent>();
        foreach (var item in 随机事件List)
        {
            if (item.RandomEventType == (RandomEventType)DetemineStudentEventValue)
            {
                singleClassEvents.Add(item);
            }
        }
        return singleClassEvents[UnityEngine.Random.Range(0, singleClassEvents.Count)];
    }
    /// <summary>
    /// Scans one character at a time: text outside brackets is copied, and text between "[" and "]"
    /// is collected as a key and replaced by GetConvertString's result, so "今天讲[诗名]" becomes "今天讲"
    /// followed by the target name. An unclosed "[" drops the rest of the sentence, and a "]"
    /// outside a label is copied as is.
    /// </summary>
    public string ClassSentenceConvert(string sentence, SingleProcess process)
    {
        Debug.Log(sentence);
        StringBuilder stringBuilder = new StringBuilder();
        bool IsInsertLabel = false;
        StringBuilder newStrBuilder = new StringBuilder();
        for (int i = 0; i < sentence.Length; i++)
        {
            if (IsInsertLabel)
            {

                if (sentence.Substring(i, 1) == "]")//遇到闭合]证明标签界面结束
                {
                    IsInsertLabel = false;
                    string convertStr = GetConvertString(stringBuilder.ToString(), process);
                    // Spaces are stripped from the replacement text here, while the key itself is
                    // passed on unchanged.
                    convertStr = convertStr.Replace(" ", "");
                    stringBuilder = new StringBuilder();
                    newStrBuilder.Append(convertStr);
                }
                else
                {
                    IsInsertLabel = true;
                    stringBuilder.Append(sentence.Substring(i, 1));
                }
            }
            else
            {
                if (sentence.Substring(i, 1) == "[")//遇到[证明需要转换成词条了
                {

                    IsInsertLabel = true;

                }
                else
                {
                    IsInsertLabel = false;
                    newStrBuilder.Append(sentence.Substring(i, 1));

                }
            }
        }
        return newStrBuilder.ToString();
    }
    /// <summary>
    /// Same scanner as ClassSentenceConvert, but spaces are stripped from the key before lookup
    /// rather than from the result, and the option is passed on so effect keys can show their
    /// values.
    /// </summary>
    public string OptionSentenceConvert(string sentence, Options option, SingleProcess process)
    {
        StringBuilder stringBuilder = new StringBuilder();
        bool IsInsertLabel = false;
        StringBuilder newStrBuilder = new StringBuilder();
        for (int i = 0; i < sentence.Length; i++)
        {
            if (IsInsertLabel)
            {

                if (sentence.Substring(i, 1) == "]")//遇到闭合]证明标签界面结束
                {
                    IsInsertLabel = false;
                    Debug.Log(stringBuilder.ToString());
                    string targetStr = stringBuilder.ToString();

                    targetStr = targetStr.Replace(" ", "");
                    string convertStr = GetConvertString(targetStr, option, process);
                    stringBuilder = new StringBuilder();
                    newStrBuilder.Append(convertStr);
                }
                else
                {
                    IsInsertLabel = true;
                    stringBuilder.Append(sentence.Substring(i, 1));
                }
            }
            else
            {
                if (sentence.Substring(i, 1) == "[")//遇到[证明需要转换成词条了
                {

                    IsInsertLabel = true;

                }
                else
                {
                    IsInsertLabel = false;
                    newStrBuilder.Append(sentence.Substring(i, 1));

                }
            }
        }
        return newStrBuilder.ToString();
    }
    /// <summary>
    /// Resolves text-only labels against TodayClassProcess and the step's student name. Effect keys
    /// such as 知识 and 氛围 have no value here: they break out of the switch, log, and return an empty
    /// string.
    /// </summary>
    private string GetConvertString(string str, SingleProcess process)
    {
        switch (str)
        {
            case "诗名":
                return TodayClassProcess.ClassTarget.ClassTargetName;
            case "名字":
                return TodayClassProcess.ClassTarget.ClassTargetName;
            // A random name from 诗人库; if it equals the writer, the neighbour one index lower is
            // used instead, or index 1 when index 0 was drawn. With 杜甫 as writer and index 2
            // drawn, 曹操 at index 1 is returned.
            case "随机诗人":

                int randValue = UnityEngine.Random.Range(0, 诗人库.Length);
                string randomStr = 诗人库[randValue];
                if (randomStr == TodayClassProcess.ClassTarget.Writer)
                {
                    if (randValue == 0)
                    {
                        randomStr = 诗人库[1];
                    }
                    else
                    {
                        randomStr = 诗人库[randValue - 1];
                    }
                }
                return randomStr;
            case "问题：1":
                return TodayClassProcess.ClassTarget.QuestionList[0].Content;
            case "正确答案：1":
                return TodayClassProcess.ClassTarget.QuestionList[0].TrueAnscer;
            case "错误答案：1":
                return TodayClassProcess.ClassTarget.QuestionList[0].WrongAnscer;
            case "正确回复：1":
                // The response text is converted again with no option and no step, so it may hold
                // only labels that need neither, such as 名字 or 诗人.
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[0].TrueResponse, null, null);
            case "错误回复：1":
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[0].WrongResponse, null, null);
            case "问题：2":
                return TodayClassProcess.ClassTarget.QuestionList[1].Content;
            case "正确答案：2":
                return TodayClassProcess.ClassTarget.QuestionList[1].TrueAnscer;
            case "错误答案：2":
                return TodayClassProcess.ClassTarget.QuestionList[1].WrongAnscer;
            case "问题：3":
                return TodayClassProcess.ClassTarget.QuestionList[2].Content;
            case "正确答案：3":
                return TodayClassProcess.ClassTarget.QuestionList[2].TrueAnscer;
            case "错误答案：3":
                return TodayClassProcess.ClassTarget.QuestionList[2].WrongAnscer;



            case "诗人":
                return TodayClassProcess.ClassTarget.Writer;
            case "同学":
                // process must be non-null for this label, which the nested response conversion
                // above does not supply.
                return process.StudentName;
            case "知识":
            case "氛围":
            case "幸福感":
            case "同学状态转变":
            case "同学幸福感":
                break;
            default:
                Debug.LogError("找不到对应词条!" + str);
                break;
        }
        Debug.LogError("相应词条无设置!");

        return "";
    }
    /// <summary>
    /// Resolves labels in option text. Plain labels behave as in the two-argument overload, while
    /// effect keys read their value from the option's OptionEffect through GetEffectValue and
    /// format it for display. Any other key logs and returns "无此词条！" as text.
    /// </summary>
    private string GetConvertString(string str, Options options, SingleProcess process)
    {
        switch (str)
        {
            case "知识":
                // The effect value is a multiplier on per-lesson knowledge, truncated after
                // multiplying: "知识：2" with a per-lesson value of 10 shows "知识+20". If the key is
                // not in OptionEffect, GetEffectValue's fallback text reaches float.Parse and
                // throws.
                float baiFenBi = float.Parse(GetEffectValue(str, options, process));
                return "知识+" + ((int)(Get单次知识获取() * baiFenBi)).ToString();
            case "名字":
                return TodayClassProcess.ClassTarget.ClassTargetName;
            case "氛围":
                return "课堂氛围" + GetEffectValue(str, options, process);
            case "诗人":
                return TodayClassProcess.ClassTarget.Writer;
            case "作家":
                return TodayClassProcess.ClassTarget.Writer;
            case "诗名":
                return TodayClassProcess.ClassTarget.ClassTargetName;
            case "随机诗人":

                // These three cases share the neighbour rule: a draw equal to the writer moves one
                // index down, or to index 1 when index 0 was drawn.
                int randValue = UnityEngine.Random.Range(0, 诗人库.Length);
                string randomStr = 诗人库[randValue];
                if (randomStr == TodayClassProcess.ClassTarget.Writer)
                {
                    if (randValue == 0)
                    {
                        randomStr = 诗人库[1];
                    }
                    else
                    {
                        randomStr = 诗人库[randValue - 1];
                    }
                }
                return randomStr;

            case "随机作家":

                int randValue1 = UnityEngine.Random.Range(0, 作家库.Length);
                string randomStr1 = 作家库[randValue1];
                if (randomStr1 == TodayClassProcess.ClassTarget.Writer)
                {
                    if (randValue1 == 0)
                    {
                        randomStr1 = 作家库[1];
                    }
                    else
                    {
                        randomStr1 = 作家库[randValue1 - 1];
                    }
                }
                return randomStr1;
            case "随机文言文作家":

                int randValue2 = UnityEngine.Random.Range(0, 文言文作家库.Length);
                string randomStr2 = 文言文作家库[randValue2];
                if (randomStr2 == TodayClassProcess.ClassTarget.Writer)
                {
                    if (randValue2 == 0)
                    {
                        randomStr2 = 文言文作家库[1];
                    }
                    else
                    {
                        randomStr2 = 文言文作家库[randValue2 - 1];
                    }
                }
                return randomStr2;
            case "问题：1":
                return TodayClassProcess.ClassTarget.QuestionList[0].Content;
            case "正确答案：1":
                return TodayClassProcess.ClassTarget.QuestionList[0].TrueAnscer;
            case "错误答案：1":
                return TodayClassProcess.ClassTarget.QuestionList[0].WrongAnscer;
            case "正确回复：1":
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[0].TrueResponse, options, process);
            case "错误回复：1":
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[0].WrongResponse, options, process);
            case "正确回复：2":
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[1].TrueResponse, options, process);
            case "错误回复：2":
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[1].WrongResponse, options, process);
            case "正确回复：3":
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[2].TrueResponse, options, process);
            case "错误回复：3":
                return OptionSentenceConvert(TodayClassProcess.ClassTarget.QuestionList[2].WrongResponse, options, process);

            case "问题：2":
                return TodayClassProcess.ClassTarget.QuestionList[1].Content;
            case "正确答案：2":
                return TodayClassProcess.ClassTarget.QuestionList[1].TrueAnscer;
            case "错误答案：2":
                return TodayClassProcess.ClassTarget.QuestionList[1].WrongAnscer;
            case "问题：3":
                return TodayClassProcess.ClassTarget.QuestionList[2].Content;
            case "正确答案：3":
                return TodayClassProcess.ClassTarget.QuestionList[2].TrueAnscer;
            case "错误答案：3":
                return TodayClassProcess.ClassTarget.QuestionList[2].WrongAnscer;
            case "好感度":
                return "同学们好感度" + GetEffectValue(str, options, process);
            case "同学":
                return process.StudentName;
            case "同学状态转变":
                return process.StudentName + "上课状态变为了" + GetEffectValue(str, options, process);
            case "同学好感度":
                return process.StudentName + "同学好感度" + GetEffectValue(str, options, process);
            case "心情":
                return "心情" + GetEffectValue(str, options, process);
            case "同学心情":
                return process.StudentName + "同学心情" + GetEffectValue(str, options, process);
            case "其余同学心情":
                return "其它同学心情" + GetEffectValue(str, options, process);
            case "教学进度":
                // Progress shown is the effect's integer times per-lesson progress: "教学进度：2" with
                // a per-lesson value of 8 shows "教学进度+16".
                return "教学进度+" + (int.Parse(GetEffectValue(str, options, process)) * Get单次进度获取()).ToString();
            case "试卷":
                // Both 试卷 labels read TodayReviewInfo, so they only resolve after
                // ArrangeTodayExamEvent has set it.
                return TodayReviewInfo.CourseNo.ToString();
            case "试卷名":
                return TodayReviewInfo.PaperName;
            default:
                Debug.LogError("找不到对应词条!" + str);
                return "无此词条！";
        }
    }
    /// <summary>
    /// Splits OptionEffect into pairs on "，" and each pair on "："; the first pair whose key matches
    /// returns its value, so for "知识：2，氛围：1" the key 氛围 gives "1". A missing key logs and returns
    /// "无此词条！".
    /// </summary>
    private string GetEffectValue(string str, Options options, SingleProcess process)
    {
        string[] strings = options.OptionEffect.Split(new char[] { '，' });
        foreach (string pair in strings)
        {

            string[] singeStrings = pair.Split(new char[] { '：' });
            if (singeStrings[0] == str)
            {
                // The value 小测验 is computed as the effect value of the inventory consumable named
                // by TodayReviewInfo.PaperName times its CourseNo, so it needs an exam arranged
                // and that item to be a Consumable.
                if (singeStrings[1] == "小测验")
                {
                    return (((Consumable)InventoryManager.Instance.GetGood(TodayReviewInfo.PaperName)).EffectValue * TodayReviewInfo.CourseNo).ToString();
                }

                return singeStrings[1];
            }


        }

        Debug.LogError("无此词条！" + str);
        return "无此词条！";
    }
    /// <summary>
    /// Applies every "key：value" pair of the option in order; unknown keys are skipped. Knowledge,
    /// affection and mood are handed to coroutines on this object, which act on one student every
    /// 0.2 seconds, so those changes are still under way after this method returns.
    /// </summary>
    public void DoEffect(Options options, SingleProcess process)
    {

        string[] strings = options.OptionEffect.Split(new char[] { '，' });
        foreach (string str in strings)
        {
            string[] singeStrings = str.Split(new char[] { '：' });
            switch (singeStrings[0])
            {
                case "知识每天":
                    break;
                case "知识":
                    // The same 小测验 rule as in GetEffectValue: consumable effect value times
                    // CourseNo, e.g. 5 and 3 give 15 per-lesson units.
                    if (singeStrings[1] == "小测验")
                    {
                        int value = ((Consumable)InventoryManager.Instance.GetGood(TodayReviewInfo.PaperName)).EffectValue * TodayReviewInfo.CourseNo;
                        StartCoroutine(获得知识(value));
                    }
                    else
                    {
                        Debug.Log("SingleEffect[1]" + singeStrings[1]);
                        StartCoroutine(获得知识(int.Parse(singeStrings[1])));
                    }
                    break;
                // Both homework keys set currentDayHomeWork; any value after the colon is not
                // read.
                case "布置少作业":
                    currentDayHomeWork = CurrentDayHomeWork.一般多作业;
                    break;
                case "布置多作业":
                    currentDayHomeWork = CurrentDayHomeWork.很多作业;
                    break;
                case "教学进度":
                    // Progress applies only while a course is set, so pairs with this key do
                    // nothing during a lesson with no current course.
                    if (CurrentCourse != null)
                    {
                        CurrentCourse.GainTeachProcess(int.Parse(singeStrings[1]) * Get单次进度获取());
                    }
                    break;
                case "氛围":
                    CardSystem.Instantce.classAtmosphere.CLassAtmosphereChange(int.Parse(singeStrings[1]));
                    break;
                case "好感度":
                    StartCoroutine(获得好感度(int.Parse(singeStrings[1])));
                    break;
                case "同学好感度":
                    // Only the first seated student whose name equals the step's student name
                    // gains affection; the break stops at that seat.
                    foreach (StudentSit studentSit in NoEmptySit)
                    {
                        if (studentSit.studentInfo.StudentName == process.StudentName)
                        {
                            studentSit.GainRelationship(int.Parse(singeStrings[1]));
                            break;
                        }
                    }
                    break;
                case "同学状态转变":
                    foreach (StudentSit studentSit in NoEmptySit)
                    {
                        if (studentSit.studentInfo.StudentName == process.StudentName)
                        {
                            break;
                        }
                    }
                    break;
                case "同学幸福感":
                    foreach (StudentSit studentSit in NoEmptySit)
                    {

                        // Applies to every seated student, with no name filter.
                        studentSit.HappinessGain(int.Parse(singeStrings[1]));
                    }
                    break;
                case "心情":
                    StartCoroutine(获得心情(int.Parse(singeStrings[1])));
                    break;
                case "同学心情":
                    StartCoroutine(同学获得心情(int.Parse(singeStrings[1]), process.StudentName));
                    break;
                case "其余同学心情":
                    StartCoroutine(其余同学获得心情(int.Parse(singeStrings[1]), process.StudentName));
                    break;
            }
        }

    }
    /// <summary>
    /// Builds a short preview of the effects without applying them. Knowledge and progress values
    /// are divided by 10 and mood by 2, then bucketed into marks; each pair's text is followed by
    /// "，" except the last, and any other key shows "???".
    /// </summary>
    public string GetOptionEffectStr(Options options)
    {
        StringBuilder builder = new StringBuilder();
        string[] strings = options.OptionEffect.Split(new char[] { '，' });
        for (int i = 0; i < strings.Length; i++)
        {
            string[] singeStrings = strings[i].Split(new char[] { '：' });
            switch (singeStrings[0])
            {
                case "知识":
                    float knowledgeBonus = (singeStrings[1] == "小测验" ? ((Consumable)InventoryManager.Instance.GetGood(TodayReviewInfo.PaperName)).EffectValue * TodayReviewInfo.CourseNo : int.Parse(singeStrings[1])) / 10f;//加成:1表示100% 1.2表示120%
                    // "知识：15" gives 1.5 and shows "知识+++"; exactly 10 shows "知识++", below 10
                    // "知识+", and 20 or more "知识++++".
                    if (knowledgeBonus < 1)
                    {
                        builder.Append("知识+");
                    }
                    else
                    {
                        if (knowledgeBonus == 1)
                        {
                            builder.Append("知识++");
                        }
                        else if (knowledgeBonus > 1 && knowledgeBonus < 2)
                        {
                            builder.Append("知识+++");
                        }
                        else if (knowledgeBonus >= 2)
                        {
                            builder.Append("知识++++");
                        }
                    }
                    if (i < strings.Length - 1)
                    {
                        builder.Append("，");
                    }
                    break;
                case "教学进度":
                    // Progress marks: under 10 shows "+", 10 to 19 "++", and 20 or more "+++".
                    float progressBonus = int.Parse(singeStrings[1]) / 10f;//加成:1表示100% 1.2表示120%
                    if (progressBonus < 1)
                    {
                        builder.Append("教学进度+");
                    }
                    else
                    {
                        if (progressBonus >= 1 && progressBonus < 2)
                        {
                            builder.Append("教学进度++");
                        }
                        else if (progressBonus >= 2)
                        {
                            builder.Append("教学进度+++");
                        }
                    }
                    if (i < strings.Length - 1)
                    {
                        builder.Append("，");
                    }
                    break;
                case "心情":
                    // Mood uses half the value: "心情：-3" gives -1.5 and shows "心情--", "心情：1" gives
                    // 0.5 and shows "心情+". A value of 0 matches no branch, so only the separator
                    // is added for that pair.
                    float moodBonus = int.Parse(singeStrings[1]) / 2f;//加成:1表示100% 1.2表示120%
                    if (moodBonus > 0 && moodBonus < 1)
                    {
                        builder.Append("心情+");
                    }
                    else if (moodBonus < 0 && moodBonus > -1)
                    {
                        builder.Append("心情-");
                    }
                    else if (moodBonus <= -1 && moodBonus > -2)
                    {
                        builder.Append("心情--");
                    }
                    else if (moodBonus <= -2)
                    {
                        builder.Append("心情---");
                    }
                    else if (moodBonus >= 1 && moodBonus < 2)
                    {
                        builder.Append("心情++");
                    }
                    else if (moodBonus >= 2)
                    {
                        builder.Append("心情+++");
                    }
                    if (i < strings.Length - 1)
                    {
                        builder.Append("，");
                    }
                    break;

                default:
                    builder.Append("???");
                    if (i < strings.Length - 1)
                    {
                        builder.Append("，");
                    }
                    break;

            }
        }

        return builder.ToString();
    }
    /// <summary>
    /// Each seated student gains per-lesson knowledge times value, so value 2 with a per-lesson
    /// amount of 10 gives 20. The sound plays after the wait, so each sound follows its gain by 0.2
    /// seconds.
    /// </summary>
    IEnumerator 获得知识(int value)
    {
        foreach (StudentSit studentSit in NoEmptySit)
        {
            Debug.Log("获得知识" + studentSit.StudentName + Get单次知识获取() + studentSit.studentInfo.Get知识改变量());
            studentSit.GainKownlege(Get单次知识获取() * value);
            yield return new WaitForSeconds(0.2f);
            SoundManager.Instance.PlaySound("同学收获知识", 0.2f);

        }
    }
    /// <summary>
    /// Affection is added to each seated student in seat order, 0.2 seconds apart.
    /// </summary>
    IEnumerator 获得好感度(int value)
    {
        foreach (StudentSit studentSit in NoEmptySit)
        {
            studentSit.GainRelationship(value);
            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// Public, unlike the other effect coroutines; mood is added to each seated student, 0.2
    /// seconds apart.
    /// </summary>
    public IEnumerator 获得心情(int value)
    {
        foreach (StudentSit studentSit in NoEmptySit)
        {
            studentSit.HappinessGain(value);
            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// Waits only after a matching seat, so students with other names are passed over without
    /// delay.
    /// </summary>
    IEnumerator 同学获得心情(int value, string StudentName)
    {
        foreach (StudentSit studentSit in NoEmptySit)
        {
            if (studentSit.studentInfo.StudentName == StudentName)
            {
                studentSit.HappinessGain(value);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
    /// <summary>
    /// Every seat whose student name differs from the step's student gains mood, each followed by a
    /// 0.2 second wait.
    /// </summary>
    IEnumerator 其余同学获得心情(int value, string StudentName)
    {
        foreach (StudentSit studentSit in NoEmptySit)
        {
            if (studentSit.studentInfo.StudentName != StudentName)
            {
                studentSit.HappinessGain(value);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
    /// <summary>
    /// Matches on level alone, so with several course types it returns whichever level match comes
    /// first in CourseSetting.
    /// </summary>
    public Course GetCourse(int level)
    {
        foreach (var course in CourseList)
        {
            if (course.CourseLevel == level)
            {
                return course;
            }
        }
        Debug.LogError("找不到相应课程！");
        return null;
    }
    /// <summary>
    /// Level and type together pick one course; this is how the level 1 courses are found at
    /// startup and at each new year.
    /// </summary>
    public Course GetCourse(int level, CourseType courseType)
    {
        foreach (var course in CourseList)
        {
            if (course.CourseLevel == level && course.courseType == courseType)
            {
                return course;
            }
        }
        Debug.LogError("找不到相应课程！");
        return null;
    }

    /// <summary>
    /// Matches by course name and type; no match logs an error and returns null.
    /// </summary>
    public Course GetCourse(string CourseName, CourseType courseType)
    {
        foreach (var course in CourseList)
        {
            if (course.CourseName == CourseName && courseType == course.courseType)
            {
                return course;
            }
        }
        Debug.LogError("找不到相应课程！");
        return null;
    }
    /// <summary>
    /// Clears and reseats every student before showing the first step; ClassBeggin below does the
    /// same without touching the seats.
    /// </summary>
    public void SetClassBegginInfo()
    {
        ClearSitStudent();
        SitStudentImmidiatly();
        classEventIndex = 0;
        ClassContinue();
    }

    public void ClassBeggin()
    {

        classEventIndex = 0;
        ClassContinue();
    }
    /// <summary>
    /// Shows the step at classEventIndex and then moves the index on; with six steps, calls one to
    /// six show them and the seventh ends the lesson through ClassOver.
    /// </summary>
    public void ClassContinue()
    {
        if (classEventIndex < TodayClassProcess.AllProcess.Count)
        {
            CurrentProcess = TodayClassProcess.AllProcess[classEventIndex];
            classEventDisplayBoard.SetClassEventDisplay();
            classEventIndex++;

        }
        else
        {
            ClassOver();
        }

    }
    public void ClassOver()
    {
        ClassEventPanel.ClassOver();
    }
    /// <summary>
    /// Effects are applied against the step most recently shown, which supplies the student name
    /// for the per-student keys.
    /// </summary>
    public void SelectOption(Options options)
    {
        DoEffect(options, CurrentProcess);
    }
    /// <summary>
    /// Empties every seat and the occupied list; needed before reseating, because
    /// SitStudentImmidiatly only appends to NoEmptySit.
    /// </summary>
    public void ClearSitStudent()
    {
        foreach (var item in SitList)
        {
            item.ClearStudent();
        }
        NoEmptySit.Clear();
    }
    /// <summary>
    /// Student i takes seat i; more students than seats makes the index run past the end of SitList
    /// and throw.
    /// </summary>
    public void SitStudentImmidiatly()
    {
        int seatIndex = 0;
        foreach (var item in GameManager.Instance.StudentList)
        {
            SitList[seatIndex].SitStudentImmidiatly(item);
            NoEmptySit.Add(SitList[seatIndex]);
            seatIndex++;
        }
    }
    /// <summary>
    /// Each ChattingEventType element yields one ChattingEvent whose contents come from its
    /// ChattingEvent children and whose description comes from its ChattingEffectDescript child.
    /// </summary>
    private void LoadChattingEvent()
    {
        XmlNode XmlData = GameManager.LoadXml("NewChattingEventSetting");
        XmlNodeList textChattingEvents;
        textChattingEvents = XmlData.SelectNodes("descendant::ChattingEventType");
        foreach (XmlNode textChattingEvent in textChattingEvents)
        {

            ChattingEventType chattingEventType = (ChattingEventType)Enum.Parse(typeof(ChattingEventType), ((XmlElement)textChattingEvent).GetAttribute("TypeName"));

            XmlNodeList eventihgtList = textChattingEvent.SelectNodes("descendant::ChattingEvent");
            List<ChattingEventContent> contents = new List<ChattingEventContent>();
            string chattingEffectDescript = textChattingEvent.SelectSingleNode("./ChattingEffectDescript").InnerText;

            foreach (XmlNode eventOne in eventihgtList)
            {

                EventType eventType = (EventType)Enum.Parse(typeof(EventType), ((XmlElement)eventOne).GetAttribute("EventType"));
                string chattingResult = eventOne.SelectSingleNode("./ChattingResult").InnerText;
                string chattingEffect = eventOne.SelectSingleNode("./ChattingEffect").InnerText;
                ChattingEventContent content = new ChattingEventContent(eventType, chattingResult, chattingEffect);
                contents.Add(content);
            }
            ChattingEvent chattingEvent = new ChattingEvent(chattingEventType, contents, chattingEffectDescript);
            ChattingEventList.Add(chattingEvent);
        }
    }
    /// <summary>
    /// The string 无 means no activity. Any other name is looked up by reflection as a public
    /// instance method of the Activity type and invoked on the shared activity object with no
    /// arguments, so the name must match such a method exactly and the method must take no
    /// parameters.
    /// </summary>
    public void DoActivity(string ActivityName)
    {
        if (ActivityName != "无")
        {
            // Type.GetType with a bare name searches only the calling assembly and the core
            // library; if either the type or the method is not found, the following line throws on
            // null.
            Type t = Type.GetType("Activity");
            MethodInfo method = t.GetMethod(ActivityName);
            method.Invoke(activity, null);
        }

    }

    //世界活动
    private void LoadWorldActivitiesSetting()
    {
        XmlNode XmlData = GameManager.LoadXml("WorldActivitiesSetting");
        XmlNodeList worldActivitySettings;
        worldActivitySettings = XmlData.SelectNodes("descendant::WorldActivity");
        foreach (XmlNode worldActivitySetting in worldActivitySettings)
        {
            string name = ((XmlElement)worldActivitySetting).GetAttribute("Name");
            TalkingIconType talkingIconType = (TalkingIconType)Enum.Parse(typeof(TalkingIconType), ((XmlElement)worldActivitySetting).GetAttribute("TalkingIconType"));
            List<ActivityDetail> activityDetails = new List<ActivityDetail>();//Activity层
            XmlNodeList activities = worldActivitySetting.SelectNodes("descendant::Activity");
            foreach (XmlNode activity in activities)
            {
                string ActivityName = ((XmlElement)activity).GetAttribute("Name");
                // bool.Parse accepts only true or false, in any letter case, and the integer
                // attributes must be plain integers; a missing attribute reads as an empty string
                // and throws.
                bool IsRelationShip = bool.Parse(((XmlElement)activity).GetAttribute("IsRelationShip"));
                int relationshipMin = int.Parse(((XmlElement)activity).GetAttribute("RelationShip"));
                List<string> Contents = new List<string>();
                XmlNodeList ContentList = activity.SelectNodes("descendant::Content");
                foreach (XmlNode content in ContentList)
                {
                    Contents.Add(content.InnerText);
                }
                List<WorldSingleOption> WorldSingleOptions = new List<WorldSingleOption>();
                XmlNodeList OptionList = activity.SelectNodes("descendant::Option");
                if (OptionList.Count > 0 && OptionList != null)
                {
                    foreach (XmlNode option in OptionList)
                    {
                        int ActionConsum = int.Parse(((XmlElement)option).GetAttribute("ActionConsum"));
                        int MoneyConsum = int.Parse(((XmlElement)option).GetAttribute("MoneyConsum"));
                        string OptionTitle = ((XmlElement)option).GetAttribute("OptionTitle");
                        WorldSingleOption worldSingleOption = new WorldSingleOption(option.InnerText, OptionTitle, ActionConsum, MoneyConsum);
                        WorldSingleOptions.Add(worldSingleOption);
                    }
                }

                ActivityDetail activityDetail = new ActivityDetail(ActivityName, IsRelationShip, relationshipMin, Contents, WorldSingleOptions);
                activityDetails.Add(activityDetail);
            }
            WorldActivity worldActivity = new WorldActivity(name, talkingIconType, activityDetails);
            WorldActivityList.Add(worldActivity);
        }
    }
    /// <summary>
    /// Finds the activity by name and icon type, then passes a level to GetActivityDetail: a
    /// favourite character's current fetter level, otherwise 0. No match logs an error and returns
    /// null.
    /// </summary>
    public ActivityDetail GetActivity(TalkingIconType iconType, string Name, string ActivityName)
    {
        foreach (WorldActivity worldActivity in WorldActivityList)
        {
            if (worldActivity.WorldActivityName == Name && worldActivity.talkingIconType == iconType)
            {
                if (iconType.Equals(TalkingIconType.Character))
                {
                    if (CharacterManager.Instance.GetCharacter(Name).IsFavorite)
                    {
                        return worldActivity.GetActivityDetail(ActivityName, CharacterManager.Instance.GetCharacter(Name).CharacterFetters.CurrentLevel);
                    }
                    else
                    {
                        return worldActivity.GetActivityDetail(ActivityName, 0);
                    }
                }
                else
                {
                    return worldActivity.GetActivityDetail(ActivityName, 0);
                }
            }
        }
        Debug.LogError("没有找到相应内容！");
        return null;
    }
    /// <summary>
    /// Returns whatever Player.TryConsumActionAndMoney returns for the option's action and money
    /// costs.
    /// </summary>
    public bool TryDoWorldActivity(WorldSingleOption worldSingleOption)
    {
        if (Player.Instance.TryConsumActionAndMoney(worldSingleOption.ActionPointConsum, worldSingleOption.MoneyConsum))
        {
            return true;
        }

        return false;

    }
    /// <summary>
    /// Builds a review lesson for the 复习 category and opens the review UI.
    /// </summary>
    public void ArrangeTodayReviewEvent()
    {

        DoArrangeTodayReviewEvent(ClassCatogery.复习, CourseType.复习课);
        UIPanelManager.Instantce.ReviewBeggin(SelectCourseType.复习);

    }
    /// <summary>
    /// Same build as ArrangeTodayClass, but the random events must match this lesson's own category
    /// rather than 通用, and no new-lesson UI call is made because the caller opens the review UI
    /// itself.
    /// </summary>
    private void DoArrangeTodayReviewEvent(ClassCatogery catogery, CourseType courseType)
    {
        thisClassType = courseType;

        List<SingleClassEvent> 课堂介绍事件List = GetEventListByClassCatogery(课堂介绍List, catogery);

        List<SingleClassEvent> 课堂内容事件List = GetEventListByClassCatogery(课堂内容List, catogery);

        SingleProcess 课前2介绍 = new SingleProcess(课堂介绍事件List[UnityEngine.Random.Range(0, 课堂介绍事件List.Count)], "无");

        List<SingleClassEvent> newList = new List<SingleClassEvent>();
        List<int> ints = RandomTool.RandomOutFromList(3, 课堂内容事件List.Count);
        for (int i = 0; i < ints.Count; i++)
        {
            newList.Add(课堂内容事件List[ints[i]]);
        }


        List<SingleProcess> 课堂内容list = new List<SingleProcess>();

        foreach (var item in newList)
        {

            SingleProcess currentContent = new SingleProcess(item, "无");
            课堂内容list.Add(currentContent);

        }

        int times = 2;//生成次数

        List<SingleProcess> 随机事件ns = new List<SingleProcess>();//随机事件必定为积极的随机事件
        foreach (var item in 随机事件List)
        {
            // Positive random events of the review category only, so that category needs its own
            // 学生好事件 entries for RandomTool to pick from.
            if (item.RandomEventType == RandomEventType.学生好事件 && item.classCatogery == catogery)
            {
                SingleProcess singleProcess = new SingleProcess(item, "无");
                随机事件ns.Add(singleProcess);
            }
        }
        List<int> randomList = RandomTool.RandomOutFromList(times, 随机事件ns.Count);
        foreach (var item in randomList)
        {
            课堂内容list.Add(随机事件ns[item]);
        }

        课堂内容list = RandomSort(课堂内容list);



        List<SingleProcess> singles = new List<SingleProcess>();
        singles.Add(课前2介绍);

     
        foreach (var item in 课堂内容list)
        {

            singles.Add(item);
        }

        SingleClassEvent current课堂结束事件 = 课堂结束List[UnityEngine.Random.Range(0, 课堂结束List.Count)];
        SingleProcess current布置作业事件 = new SingleProcess(GetClassEvent("家庭作业布置", 布置作业List), "无");

        TodayClassProcess = new ClassProcess(singles, selectClassTarget(catogery), catogery);

    }

    /// <summary>
    /// Builds a fixed five-step exam from 开始之前List by event name: 发卷, two 做题中 draws, 测试结束 and 测试成果.
    /// The review info is stored first because the 小测验 effects and 试卷 labels read it during the
    /// exam.
    /// </summary>
    public void ArrangeTodayExamEvent(ReviewInfo reviewInfo)
    {
        thisClassType = CourseType.小测验课;
        TodayReviewInfo = reviewInfo;
        List<SingleProcess> singleProcesses = new List<SingleProcess>();
        List<SingleClassEvent> 发卷List = GetEventListByEventName(开始之前List, "发卷");
        SingleProcess 发卷 = new SingleProcess(发卷List[UnityEngine.Random.Range(0, 发卷List.Count)], "无");
        singleProcesses.Add(发卷);
        // Each pass draws independently, so both 做题中 steps can be the same event.
        for (int i = 0; i < 2; i++)
        {
            List<SingleClassEvent> 做题中List = GetEventListByEventName(开始之前List, "做题中");
            SingleProcess 做题中 = new SingleProcess(做题中List[UnityEngine.Random.Range(0, 做题中List.Count)], "无");
            singleProcesses.Add(做题中);
        }
        List<SingleClassEvent> 测试结束List = GetEventListByEventName(开始之前List, "测试结束");
        SingleProcess 测试结束 = new SingleProcess(测试结束List[UnityEngine.Random.Range(0, 测试结束List.Count)], "无");
        singleProcesses.Add(测试结束);
        List<SingleClassEvent> 测试成果List = GetEventListByEventName(开始之前List, "测试成果");
        SingleProcess 测试成果 = new SingleProcess(测试成果List[UnityEngine.Random.Range(0, 测试成果List.Count)], "无");
        singleProcesses.Add(测试成果);

        // The exam target is drawn from the 小测验 category, which therefore needs at least one
        // ClassTarget.
        TodayClassProcess = new ClassProcess(singleProcesses, selectClassTarget(ClassCatogery.小测验), ClassCatogery.小测验);
        UIPanelManager.Instantce.ReviewBeggin(SelectCourseType.小测验);
    }
}
