/*
 * Runs the catch stage of fishing. On enable, the hook and the fish are set up with the current
 * fish difficulty from FishingManager. Update counts down whole seconds until the player holds the
 * mouse button, and CheckFishhookGetFish marks success on fishingPanel when the hook and the fish
 * line up horizontally.
 */
using UnityEngine;
using UnityEngine.UI;
public class GetFishPanel : MonoBehaviour
{
    public FishHook fishHook;
    public FishSwim fishSwim;
    bool Stop;
    float time;
    public Text TimeLeftText;
    int TimeLeft = 10;
    public Text ShowResultText;
    public bool IsReady;
    public FishingPanel fishingPanel;
    private void OnEnable()
    {
        fishHook.SetHookAtBegginning(FishingManager.Instance.GetCurrentFishDifficulty());
        fishSwim.SetFishSwim(FishingManager.Instance.GetCurrentFishDifficulty());
    }
    // Update is called once per frame
    void Update()
    {
        // BeggingToGetFish is called on every frame the button is held, and Stop freezes the
        // countdown; nothing in this class clears Stop.
        if (IsReady && Input.GetMouseButton(0))
        {
            fishHook.BeggingToGetFish();
            Stop = true;
        }
        if (!Stop)
        {
            time += Time.deltaTime;
            // Resetting to 0 drops the overshoot, so a frame that reaches 1.02 loses 0.02 seconds.
            // TimeLeft has no lower bound here.
            if (time >= 1)
            {
                time = 0;
                TimeLeft -= 1;
                TimeLeftText.text = TimeLeft.ToString();
            }
        }
    }
    public void CheckFishhookGetFish()
    {
        // Success needs the local x positions to be less than 40 units apart: 100 and 130 succeed,
        // 100 and 140 do not, and a miss changes nothing.
        if (Mathf.Abs(fishHook.transform.localPosition.x - fishSwim.transform.localPosition.x) < 40)
        {
            fishSwim.GetFish();
            fishingPanel.GetFishSuccess = true;
            ShowResultText.text = "哇！成功！";
        }
    }
}
