/*
 * Bobs the icon and reports which activity it leads to. Update moves it by floattingSpeed each
 * frame and flips direction every floattingPeriod seconds. Because the step is not scaled by
 * deltaTime, at 60 fps each half-swing is about 18 frames × 0.003 = 0.054 units.
 */
using UnityEngine;

public class TalkingIcon : MonoBehaviour
{
    private float floattingSpeed = 0.003f;
    private float floattingPeriod = 0.3f;
    private float time;
    private bool isUP = true;
    public TalkingIconType talkingIconType;
    public string TargetPlaceName;
    public BoxCollider2D TargetCollider;
    public string Name;
    public string ActivityName;
    public bool IsThisActivityHasOneDayTimeLimit;
    public GlobalString globalString;
    public int LimitTime;
    public string OutOfLimitActivity;
    public string EventTriggetName;
    public string OutOfEventTriggetActivity;
  

    void Update()
    {
        if (isUP)
        {
            transform.Translate(Vector2.up * floattingSpeed);
        }
        else
        {
            transform.Translate(Vector2.down * floattingSpeed);
        }
        time += Time.deltaTime;
        if (time >= floattingPeriod)
        {
            time = 0;
            isUP = !isUP;
        }
    }

    public string GetCurrentStatActivityName()
    {
        // The daily time limit is checked first. EventTrigger icons use 开启功能记录 only when there is
        // no limit: a recorded EventTriggetName gives OutOfEventTriggetActivity.
        if (IsThisActivityHasOneDayTimeLimit)
        {
            if (GameManager.Instance.CheckGlobalTime(globalString, LimitTime))
            {
                return ActivityName;
            }
            else
            {
                return OutOfLimitActivity;
            }
        }
        else
        {
            if(talkingIconType.Equals(TalkingIconType.EventTrigger))
            {
                if(Player.Instance.buffValue.开启功能记录.Contains(EventTriggetName))
                {
                    return OutOfEventTriggetActivity;
                }
                else
                {
                    return ActivityName;
                }
            }

            return ActivityName;
        }
    }
}
