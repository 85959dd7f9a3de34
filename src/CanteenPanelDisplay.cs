using UnityEngine;

/// <summary>
/// 这个脚本控制食堂食材选择界面的显示和交互
/// </summary>
public class CanteenPanelDisplay : MonoBehaviour,IUIPanelOperater
{
    public UIAnimation FoodBox;
    public UIAnimation Inventory;

    public void ShowCanteenDisplay(CookingMode cookingMode)
    {
        // The food box is reset for the requested cooking mode before it slides into view.
        FoodBox.GetComponent<FoodBox>().ReSetFoodBox(cookingMode);
        SoundManager.Instance.PlaySound("出现声", 0.5f);
        // Both panels slide 200 units over 0.2 s, FoodBox from below and Inventory from the right,
        // at the same time.
        StartCoroutine(FoodBox.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
        StartCoroutine(Inventory.MoveInFixDistance(MoveInDerection.从右, 0.2f, 200));
    }

    public void CloseAndDestroy()
    {
        // Cooking materials go back before the fade, while FoodBox still exists.
        FoodBox.GetComponent<FoodBox>().ReturnAllCookingMetial();
        StartCoroutine(FoodBox.FadeOut(0.3f));
        StartCoroutine(Inventory.FadeOut(0.3f));
        // The 0.3 s delay matches the fade time, so the object is destroyed only after both fades
        // end. The string must match the method name DestroyThis.
        Invoke("DestroyThis", 0.3f);
    }

    private void DestroyThis()
    {
        DestroyImmediate(this.gameObject);
    }
}
