/*
 * Owns the place currently shown and moves between places. A place is a GameScean prefab
 * instantiated as a child of this object. Moving destroys the existing children, instantiates the
 * prefab whose PlaceName matches, lets it set itself up, and rewires LeavePlaceBtn by the place's
 * type. MovePlace and MovePlaceOutside do the swap behind the black cover as coroutines, while
 * MovePlaceImmidiatly does it at once. The manager also keeps the random event and label results
 * that GameScean reads and appends to until ClearPlaceRandomInfo empties them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Stored outcome of a random event button, looked up by EventName.
/// </summary>
public class RandomEventInfo
{
    public string EventName;
    public string TodayRandomEvent;
    public bool IsAccurate;
    public bool IsAppear;
    public RandomEventInfo(string EventName, string todayRandomevent, bool IsAccurate, bool IsAppear)
    {
        this.EventName = EventName;
        this.TodayRandomEvent = todayRandomevent;
        this.IsAccurate = IsAccurate;
        this.IsAppear = IsAppear;
    }
}
/// <summary>
/// Stored roll of a random label: whether the label named labelName appears.
/// </summary>
public class RandomLabelInfo
{
    public string labelName;
    public bool IsAppear;
    public RandomLabelInfo(string LabelName,bool IsAppear)
    {
        this.labelName = LabelName;
        this.IsAppear = IsAppear;
    }
}
public class GameSceanManager : MonoBehaviour
{
    #region 单例
    /// <summary>
    /// Set by the first Awake; a later instance does not replace it.
    /// </summary>
    public static GameSceanManager Instance;
    #endregion
    [HideInInspector]
    public GameScean CurrentGameScean;
    [HideInInspector]
    public List<RandomEventInfo> randomEventBtnList = new List<RandomEventInfo>();
    [HideInInspector]
    public List<RandomLabelInfo> randomLabelList = new List<RandomLabelInfo>();

    public Button LeavePlaceBtn;
    public Text PlaceDisplayText;
    public List<GameScean> SceanPrefabsList;
    public void ClearPlaceRandomInfo()
    {
        randomEventBtnList.Clear();
        randomLabelList.Clear();
    }
    /// <summary>
    /// Linear search by EventName; the first match wins.
    /// </summary>
    public bool ContainRandomEvenInfo(RandomEventBtn eventBtn)
    {
        foreach (RandomEventInfo EventInfo in randomEventBtnList)
        {
            if (EventInfo.EventName == eventBtn.EventName)
            {
                return true;
            }
        }
        return false;

    }
    public bool ContainRandomLabelInfo(string LabelName)
    {
        foreach (RandomLabelInfo AppearLabelInfo in randomLabelList)
        {
            if (AppearLabelInfo.labelName == LabelName)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// Returns false both for a hidden label and for a name that was never rolled, so callers call
    /// ContainRandomLabelInfo first to tell the two apart.
    /// </summary>
    public bool GetRandomLabelInfo(string LabelName)
    {
        foreach (RandomLabelInfo AppearLabelInfo in randomLabelList)
        {
            if (AppearLabelInfo.labelName == LabelName)
            {
                return AppearLabelInfo.IsAppear;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns null when the button's EventName has no stored info.
    /// </summary>
    public RandomEventInfo GetRandomEvenInfo(RandomEventBtn eventBtn)
    {
        foreach (RandomEventInfo EventInfo in randomEventBtnList)
        {
            if (EventInfo.EventName == eventBtn.EventName)
            {
                return EventInfo;
            }
        }
        return null;
    }


    public void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The place present at startup is taken from this object's children rather than from
        // SceanPrefabsList, and it is then wired like a place that was moved to.
        CurrentGameScean = GetComponentInChildren<GameScean>();
        switch (CurrentGameScean.sceanType)
        {
            case GameSceanType.universal:
                LeavePlaceBtn.onClick.RemoveAllListeners();
                LeavePlaceBtn.onClick.AddListener(() => OpenMap());
                LeavePlaceBtn.GetComponentInChildren<Text>().text = "地图";
                break;
            case GameSceanType.SchoolRoom:
                LeavePlaceBtn.onClick.RemoveAllListeners();
                // While TodayLettersStack still holds letters, leaving is refused with a dialogue
                // line; otherwise the player moves to "操场".
                LeavePlaceBtn.onClick.AddListener(() =>
                {
                    if (DialogeManeger.Instance.TodayLettersStack.Count > 0)
                    {
                        DialogeManeger.Instance.ShowDialogue(WordType.Myword, "窗台上还有一封未读的信件。先读读信吧。", "我");
                        return;
                    }
                    MovePlace("操场");
                });
                LeavePlaceBtn.GetComponentInChildren<Text>().text = "去操场";

                break;
            default:
                break;
        }
        CurrentGameScean.SetGameScean();
    }


    #region 进入地点



    public void MovePlace(string TargetPlace)
    {
        StartCoroutine(DoMovePlace(TargetPlace));
    }
    public void MovePlaceOutside(string TargetPlace)
    {
        StartCoroutine(DoMoveOutsidePlace(TargetPlace));

    }
    /// <summary>
    /// Swaps places in the same frame, with no cover and no sound.
    /// </summary>
    public void MovePlaceImmidiatly(string TargetPlace)
    {
        DestroyCurrentPlace();
        SetCurrentPlace(TargetPlace);
    }


    /// <summary>
    /// The listener is replaced after SetCurrentPlace because SetCurrentPlace's office branch
    /// installs its own listener for any name that becomes "办公室" once "早晨" is stripped. The button
    /// text is also changed here to "去教室".
    /// </summary>
    public void MoveToMorningOffice()
    {
        DestroyCurrentPlace();
        SetCurrentPlace("办公室早晨");
        LeavePlaceBtn.onClick.RemoveAllListeners();
        LeavePlaceBtn.onClick.AddListener(() => MoveToMorningClass());
        LeavePlaceBtn.GetComponentInChildren<Text>().text = "去教室";
    }

    void MoveToMorningClass()
    {
        if (DialogeManeger.Instance.TodayLettersStack.Count > 0)
        {
            DialogeManeger.Instance.ShowDialogue(WordType.Myword, "窗台上还有一封未读的信件。先读读信吧。", "我");
            return;
        }
        // Travel receives three callbacks, in order: the travel or walking sound chosen by
        // buffValue.地图移动消耗; the switch that hides NormalUI and loads "教室早晨"; and the step that
        // marks the class morning as ended and sets its UI.
        UIPanelManager.Instantce.Travel(() =>
        {
            if (Player.Instance.buffValue.地图移动消耗 > 0)
            {
                SoundManager.Instance.PlaySound("旅行声", 0.2f);
            }
            else
            {
                SoundManager.Instance.PlaySound("走路声", 0.2f);
            }
        }, 
        () =>
        {
            UIPanelManager.Instantce.NormalUI.SetActive(false);
            MovePlaceImmidiatly("教室早晨");
        },
        () =>
        {
            GameManager.Instance.IsClassMorningEnd = true;
            UIPanelManager.Instantce.SetClassMorningUI();
        });
    }

    /// <summary>
    /// Walks the children from the last index down. Destroy takes effect only at the end of the
    /// frame, so the old place's objects remain until then.
    /// </summary>
    void DestroyAllChildren()
    {
        for (var i = transform.childCount - 1; i >= 0; i--)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
    void DestroyCurrentPlace()
    {
        CurrentGameScean = null;
        DestroyAllChildren();
    }
    void SetCurrentPlace(string PlaceName)
    {
        // The display text drops "早晨", so "办公室早晨" shows as "办公室". The prefab lookup below still
        // uses the full name.
        string Placestr = PlaceName.Replace("早晨", "");
        PlaceDisplayText.text = Placestr;
        // Requires a prefab whose PlaceName equals the argument exactly. The first match is
        // instantiated under this object and set up before the leave button is wired.
        foreach (GameScean gameScean in SceanPrefabsList)
        {
            if (gameScean.PlaceName == PlaceName)
            {
                CurrentGameScean = Instantiate(gameScean, transform);
                CurrentGameScean.SetGameScean();
                break;
            }
        }


        switch (CurrentGameScean.sceanType)
        {
            case GameSceanType.universal:
                LeavePlaceBtn.onClick.RemoveAllListeners();
                LeavePlaceBtn.onClick.AddListener(() => OpenMap());
                LeavePlaceBtn.GetComponentInChildren<Text>().text = "地图";
                break;
            // For SchoolRoom places this listener goes straight to "操场", without the letter check
            // used in Start.
            case GameSceanType.SchoolRoom:
                LeavePlaceBtn.onClick.RemoveAllListeners();
                LeavePlaceBtn.onClick.AddListener(() => MovePlace("操场"));
                LeavePlaceBtn.GetComponentInChildren<Text>().text = "去操场";

                break;
            default:
                break;
        }
        // 特殊处理办公室的情况：
        if(Placestr == "办公室")
        {
            // Replaces the type-based listener, for both "办公室" and "办公室早晨", with the
            // letter-checked move to "操场". The button text set above is kept.
            LeavePlaceBtn.onClick.RemoveAllListeners();
            LeavePlaceBtn.onClick.AddListener(() => 
            {
                if (DialogeManeger.Instance.TodayLettersStack.Count > 0)
                {
                    DialogeManeger.Instance.ShowDialogue(WordType.Myword, "窗台上还有一封未读的信件。先读读信吧。", "我");
                    return;
                }
                MovePlace("操场");
            });
        }
    }

    public void OpenMap()
    {
        UIPanelManager.Instantce.ShowMapPanel();
    }


    /// <summary>
    /// The sound plays and the music stops before the cover appears. The place is swapped and all
    /// panels are closed only once the cover is fully shown, and the cover holds for one second
    /// before it fades out.
    /// </summary>
    public IEnumerator DoMoveOutsidePlace(string TargetPlace)
    {
        if (Player.Instance.buffValue.地图移动消耗 > 0)
        {
            SoundManager.Instance.PlaySound("旅行声", 0.5f);
        }
        else
        {
            SoundManager.Instance.PlaySound("走路声", 0.5f);
        }
        SoundManager.Instance.StopMusic();
        yield return StartCoroutine(GameManager.Instance.BlackCover.ShowMoveToOuside(0.3f));

        DestroyCurrentPlace();
        SetCurrentPlace(TargetPlace);

        UIPanelManager.Instantce.ClosetAndDestroyAllPanel();

        yield return new WaitForSeconds(1f);
        yield return StartCoroutine(GameManager.Instance.BlackCover.uIAnimation.FadeOut(0.3f));
    }
    /// <summary>
    /// The shorter move: the cover comes in over 0.3 seconds, the place is swapped while hidden,
    /// and the cover fades out over 0.3 seconds.
    /// </summary>
    public IEnumerator DoMovePlace(string TargetPlace)
    {
        yield return StartCoroutine(GameManager.Instance.BlackCover.ShowNomalBlackCover(0.3f));
        DestroyCurrentPlace();
        SetCurrentPlace(TargetPlace);
        yield return StartCoroutine(GameManager.Instance.BlackCover.uIAnimation.FadeOut(0.3f));
    }
    #endregion
}
