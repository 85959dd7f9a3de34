/*
 * A clickable category tab that shows a name and swaps between an active and an inactive sprite.
 * It runs whatever action was last assigned when it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class InventoryLabel : MonoBehaviour, IPointerClickHandler
{

    /// <summary>
    /// 分类列表显示的文字
    /// </summary>
    public Text LabelNameText;

    /// <summary>
    /// 分类列表显示的背景图片
    /// </summary>
    public Image InventoryImg;

    /// <summary>
    /// 分类列表激活时的图片
    /// </summary>
    public Sprite ActiveImg;

    /// <summary>
    /// 分类列表未激活时的图片
    /// </summary>
    public Sprite NoneActiveImg;

    /// <summary>
    /// 分类列表点击时的动作
    /// </summary>
    public System.Action OnclickAction;

    /// <summary>
    /// 设置该分类标签的属性
    /// </summary>
    /// <param name="labelName">标签名称</param>
    /// <param name="onclickAction">标签点击动作</param>
    /// <param name="IsActive">标签是否激活，决定显示图片</param>
    public void SetInventoryLabel(string labelName, System.Action onclickAction,bool IsActive)
    {
        LabelNameText.text = labelName;
        if (IsActive)
        {
            InventoryImg.sprite = ActiveImg;
        }
        else
        {
            InventoryImg.sprite = NoneActiveImg;
        }
        // Replaces any earlier action. Passing null makes the tab ignore clicks.
        OnclickAction = onclickAction;
    }


    public void OnPointerClick(PointerEventData pointerEventData)
    {
        // The null check lets tabs set up with a null action do nothing when clicked.
        if (OnclickAction != null)
        {
            OnclickAction();
        }
    }

    /// <summary>
    /// Changes only the sprite. The click action and the text stay as they are.
    /// </summary>
    public void LabelActive()
    {
        InventoryImg.sprite = ActiveImg;
    }

    public void LabelNactive()
    {
        InventoryImg.sprite = NoneActiveImg;
    }
}
