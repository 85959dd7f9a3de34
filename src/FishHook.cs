/*
 * Moves the fishing hook in the UI each frame. On harder difficulties it sways sideways between
 * ±swayHalfWidth. Once BeggingToGetFish is called, it sinks, asks getFishPanel to check for a
 * catch near the bottom, then rises and hands off to fishingPanel at the top.
 */
using UnityEngine;

public class FishHook : MonoBehaviour
{
    private bool MoveLeft;
    private bool stop;
    /// <summary>
    /// The step is in local units per frame and is not scaled by frame time, so travel per second
    /// follows the frame rate.
    /// </summary>
    private float Speed=0.06f;
    private bool MoveDowm=true;
    private bool IsMoving;
    public GetFishPanel getFishPanel;
    public FishingPanel fishingPanel;
    public bool IsGetFish;
    private float swayHalfWidth;
    private void Update()
    {
        if (!IsGetFish)
        {
            if (IsMoving)
            {
                Moving();
            }
        }
        else
        {
            ToGetFish();
        }
    }

    /// <summary>
    /// Easy and Nomal keep the hook still; Hard and VeryHard sway it with half-widths of 25 and 40.
    /// </summary>
    public void SetHookAtBegginning(FishDifficulty fishDifficulty)
    {
        switch (fishDifficulty)
        {
            case FishDifficulty.Easy:
                IsMoving = false;
                break;
            case FishDifficulty.Nomal:
                IsMoving = false;
                break;
            case FishDifficulty.Hard:
                IsMoving = true;
                swayHalfWidth = 25;
                break;
            case FishDifficulty.VeryHard:
                IsMoving = true;
                swayHalfWidth = 40;
                break;
            default:
                break;
        }
    }


    public void BeggingToGetFish()
    {
        IsGetFish = true;
    }

    private void ToGetFish()
    {
        // Below local y 14 the hook turns upward, and the catch check runs on each frame that it
        // stays below 14.
        if (transform.localPosition.y<14)
        {
            MoveDowm = false;
            getFishPanel.CheckFishhookGetFish();
        }
        // Above 274 the result is shown. Update keeps calling this method, so the call repeats
        // while the hook stays up there.
        if (transform.localPosition.y>274)
        {
            stop = true;
            fishingPanel.ShowGetFishPanel();
        }
        if (MoveDowm)
        {
            transform.Translate(new Vector2(0,-Speed));
        }
        else
        {
            transform.Translate(new Vector2(0, Speed));
        }
    }

    private void Moving()
    {
        // Direction flips only after the hook passes a bound, so it overshoots by up to one step.
        if (transform.localPosition.x < -swayHalfWidth)
        {
            MoveLeft = false;
        }
        if (transform.localPosition.x > swayHalfWidth)
        {
            MoveLeft = true;
        }
        if (MoveLeft)
        {
            transform.Translate(new Vector2(-Speed, 0));
        }
        else
        {
            transform.Translate(new Vector2(Speed, 0));
        }
   }

}
