/*
 * One selectable outside activity. A pointer click forwards this object to
 * OutsideActivityPanel.SelectBtn, and SelectActive and SelectCancel toggle its highlight circle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SingelOutsideActivityDisplay : MonoBehaviour, IPointerClickHandler
{
    public OutsideActivityType activityType;
    public GameObject SelectCircle;
    public OutsideActivityPanel OutsideActivityPanel;

    public void SelectActive()
    {
        SelectCircle.gameObject.SetActive(true);
    }

    public void SelectCancel()
    {
        SelectCircle.gameObject.SetActive(false);
    }

    public void ClickThis()
    {
        OutsideActivityPanel.SelectBtn(this);
    }

    public void OnPointerClick(PointerEventData pointerEvent)
    {
        ClickThis();
    }
}
