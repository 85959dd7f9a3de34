/*
 * Decides which parts of a place's scene are visible and which background sound plays whenever a
 * place is set up. GameSceanManager calls SetGameScean on the place, which refreshes child
 * RandomEventBtn components, asks each LabelDisplayInfo to show or hide its objects for this
 * PlaceName, runs the one-time "厨房" introduction, and then picks the music. Random labels share
 * state through GameSceanManager.randomLabelList, so a label's roll is kept until that list is
 * cleared. Character labels read CharacterManager again on every call. The context-menu methods
 * keep LabelNum as a 1-based running index for editor use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LabelDisplayInfo
{
    public int LabelNum;
    public string LabelName;
    public List<GameObject> LabelItem = new List<GameObject>();
    public SceanLabelType labelType;
    public float RandomRate;
    public string CharacterName;
    /// <summary>
    /// Sets the objects in LabelItem active or inactive according to labelType; any type other than
    /// Random and Character leaves them untouched.
    /// </summary>
    public void DetaimineLabelStat(string PlaceName)
    {
        // 判断类型，设置对应的标签状态为激活与关闭
        switch (labelType)
        {
            case SceanLabelType.Random:
                // A label that was already rolled reuses its stored result, so re-entering a place
                // does not roll it again. GetRandomLabelInfo alone cannot tell "never rolled" from
                // "rolled hidden", which is why the Contains check comes first.
                if (GameSceanManager.Instance.ContainRandomLabelInfo(LabelName))
                {
                    if (GameSceanManager.Instance.GetRandomLabelInfo(LabelName))
                    {
                        foreach(GameObject LableGameObjcet in LabelItem)
                        {
                            LableGameObjcet.SetActive(true);
                        }
                    }
                    else
                    {
                        foreach (GameObject LableGameObjcet in LabelItem)
                        {
                            LableGameObjcet.SetActive(false);
                        }
                    }
                    return;
                }
                // First roll: Random.value lies in [0,1], so with a RandomRate of 0.3 the label
                // shows on about 30% of first visits, and a RandomRate of 0 practically never
                // shows it. Both outcomes are stored, so later calls repeat them.
                if (Random.value < RandomRate)
                {
                    RandomLabelInfo LabelInfo = new RandomLabelInfo(LabelName, true);
                    GameSceanManager.Instance.randomLabelList.Add(LabelInfo);
                    foreach (GameObject LableGameObjcet in LabelItem)
                    {
                        LableGameObjcet.SetActive(true);
                    }
                }
                else
                {
                    RandomLabelInfo LabelInfo = new RandomLabelInfo(LabelName, false);
                    GameSceanManager.Instance.randomLabelList.Add(LabelInfo);
                    foreach (GameObject LableGameObjcet in LabelItem)
                    {
                        LableGameObjcet.SetActive(false);
                    }
                }
                break;
            // Character labels are recomputed on every call from the character's current stat.
            case SceanLabelType.Character:
                Character character = CharacterManager.Instance.GetCharacter(CharacterName);
                if (character.CurrentCharacterStat == null)
                {
                    foreach (GameObject LableGameObjcet in LabelItem)
                    {
                        LableGameObjcet.SetActive(false);
                    }
                }
                else
                {
                    // Everything is hidden first, so that only the objects matching the current
                    // stat end up visible; if the character's stat is at another place, all of
                    // them stay hidden.
                    foreach (GameObject LableGameObjcet in LabelItem)
                    {
                        LableGameObjcet.SetActive(false);
                    }
                    if (character.CurrentCharacterStat.PlaceName == PlaceName)
                    {
                        foreach (GameObject LableGameObjcet in LabelItem)
                        {
                            // Each item is expected to carry a CharacterStatInfo component, whose
                            // CharacterStatName is compared with the current stat's name.
                            if (LableGameObjcet.GetComponent<CharacterStatInfo>().CharacterStatName == character.CurrentCharacterStat.StatName)
                            {
                                // 层级对应角色当前状态的时候，设置当前状态激活
                                LableGameObjcet.SetActive(true);
                                Debug.Log("RunningStat");
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
}
public enum GameSceanType
{
    universal,
    SchoolRoom,
}
/// <summary>
/// Sits on each place prefab. PlaceName must equal the name GameSceanManager looks the prefab up
/// by, and it is also the value that labels and the music selection compare against.
/// </summary>
public class GameScean : MonoBehaviour
{
    public GameSceanType sceanType;
    public string PlaceName;
    public List<LabelDisplayInfo> LabelDisplayInfoList;
    public int DeleteNum;
    /// <summary>
    /// Editor helper: the new entry gets LabelNum = Count + 1, so with 3 existing labels the new
    /// one gets number 4.
    /// </summary>
    [ContextMenu("AddLabel")]
    void AddLabel()
    {
        LabelDisplayInfo labelDisplayInfo = new LabelDisplayInfo();
        labelDisplayInfo.LabelNum = LabelDisplayInfoList.Count + 1;
        LabelDisplayInfoList.Add(labelDisplayInfo);
    }
    [ContextMenu("RemoveLabel")]
    void RemoveLabelByDeleteNum()
    {
        // Only the first entry whose LabelNum equals DeleteNum is removed. The break is required
        // because the foreach cannot go on once the list has been modified.
        foreach( LabelDisplayInfo labelDisplayInfo in LabelDisplayInfoList)
        {
            if (labelDisplayInfo.LabelNum == DeleteNum)
            {
                LabelDisplayInfoList.Remove(labelDisplayInfo);
                break;
            }
        }
        // 排序
        RearrangeInfoList();
    }
    /// <summary>
    /// Renumbers the remaining entries 1..n in list order, so removing number 2 from 1,2,3 leaves
    /// 1,2 with no gap.
    /// </summary>
    void RearrangeInfoList()
    {
        int i = 1;
        foreach(LabelDisplayInfo labelDisplayInfo in LabelDisplayInfoList)
        {
            labelDisplayInfo.LabelNum = i;
            i++;
        }
    }

    public void SetGameScean()
    {
        // 检测随机事件按钮的当天事件状态
        RandomEventBtn[] randomEventBtns = GetComponentsInChildren<RandomEventBtn>();
        foreach (RandomEventBtn randomEventBtn in randomEventBtns)
        {
            randomEventBtn.CheckTodayStat();    
        }
        // 检测标签的激活状态
        foreach (LabelDisplayInfo labelDisplayInfo in LabelDisplayInfoList)
        {
            labelDisplayInfo.DetaimineLabelStat(PlaceName);
        }
        // 第一次进入厨房时的引导
        if (PlaceName == "厨房" && GameManager.Instance.IsFirstTimeToCanteen)
        {
            GameManager.Instance.IsFirstTimeToCanteen = false;
            UIPanelManager.Instantce.ShowInductionPanel("这里是学校的厨房，从此就属于你来使用啦！；你可以在这里做饭并且回复体力！；那么话不多说，送你一些食物，自己尝试一下吧！", () =>
            {
                InventoryManager.Instance.GainGoodAndDisplay("白菜", 6);
                InventoryManager.Instance.GainGoodAndDisplay("鸡肉", 3);
                DialogeManeger.Instance.ShowDialogueAndShowReward(WordType.Myword, "哎哟，好像被什么砸了一下好疼啊。。。；额，仔细一看好像是一些食材啊，到底从哪里掉下来的呢？", "我", null);
            });
        }
        SetSceanMusic();
    }

    // 根据地点设置背景音
    void SetSceanMusic()
    {
        // The checks are independent ifs, and a PlaceName matching none of them leaves the current
        // music untouched. In the first two groups a track that is already playing only has its
        // volume changed (0.8 or 1), so "蝉鸣1" starts only when nothing is playing.
        if (PlaceName == "厨房" || PlaceName == "教室" || PlaceName == "办公室" || PlaceName == "办公室早晨")
        {
            if (SoundManager.Instance.bg_music.isPlaying)
            {
                SoundManager.Instance.ChangeMusicVolume(0.8f);
                Debug.Log("111");
            }
            else
            {
                SoundManager.Instance.MusicBeggin("蝉鸣1", 0.8f);
                Debug.Log("222");
            }
        }
        if (PlaceName == "操场" || PlaceName == "田野" || PlaceName == "印刷厂")
        {
            if (SoundManager.Instance.bg_music.isPlaying)
            {
                SoundManager.Instance.ChangeMusicVolume(1f);
            }
            else
            {
                SoundManager.Instance.MusicBeggin("蝉鸣1", 1f);
            }
        }
        // These places restart their own track unconditionally, without checking what is already
        // playing.
        if (PlaceName == "湖边")
        {
            SoundManager.Instance.MusicBeggin("水声", 1f);
        }
        if (PlaceName == "山脚")
        {
            SoundManager.Instance.MusicBeggin("鸟叫", 1f);
        }
        if (PlaceName == "集市")
        {
            SoundManager.Instance.MusicBeggin("集市", 1f);
        }
    }
}
