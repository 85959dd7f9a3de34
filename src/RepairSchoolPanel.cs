/*
 * Refreshes every repair card and then slides the panel in from below over 0.3 s by 200; CloseThis
 * destroys the whole panel object.
 */
using System.Collections.Generic;
using UnityEngine;

public class RepairSchoolPanel : MonoBehaviour
{
    public List<RepairDisplay> repairDisplayList;
    public UIAnimation animator;

    public void ShowRepairPanel()
    {
        foreach (RepairDisplay repair in repairDisplayList)
        {
            repair.SetRepairDisplay();
        }
        StartCoroutine(animator.MoveInFixDistance(MoveInDerection.从下, 0.3f, 200));
    }

    public void CloseThis()
    {
        Destroy(gameObject);
    }



}
