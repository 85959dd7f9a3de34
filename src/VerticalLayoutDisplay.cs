/*
 * Keeps a list of items parented under a VerticalLayoutGroup and resizes the group's RectTransform
 * height to fit them after every add, remove or non-empty clear.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VerticalLayoutDisplay : MonoBehaviour
{
    private RectTransform contentRectTra;
    [SerializeField] private VerticalLayoutGroup group;
    private List<Transform> items = new List<Transform>();

    void Awake()
    {
        // The group's RectTransform is cached here, and every other method assumes Awake has
        // already run.
        contentRectTra = group.GetComponent<RectTransform>();
    }

    public void AddItem(Transform t)
    {
        t.SetParent(contentRectTra.transform);
        t.localScale = Vector3.one;
        // Scale and position are reset because SetParent keeps the world transform by default.
        t.localPosition = Vector3.zero;
        items.Add(t);
        AjustHeight();
    }

    public void RemoveItem(Transform t)
    {
        items.Remove(t);
        Destroy(t.gameObject);
        AjustHeight();
    }

    public void ClearItem()
    {
        // Destroys every child under the content, including any not added through AddItem. With no
        // children, the list is left as it is and the height is not recomputed.
        if (contentRectTra.transform.childCount>0)
        {
            for (int i = contentRectTra.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(contentRectTra.transform.GetChild(i).gameObject);
            }
            items.Clear();
            AjustHeight();
        }

    }

    public void AjustHeight()
    {
        float height = 0;
        for (int i=0;i<items.Count;i++)
        {
            height += items[i].GetComponent<RectTransform>().sizeDelta.y;
        }
        // Height is the sum of item heights, plus top padding, plus spacing between items. Three
        // items of 100 with padding.top 10 and spacing 5 give 300 + 10 + 2×5 = 320. Bottom padding
        // is not added, and Max keeps the spacing term at zero when the list is empty.
        height += group.padding.top + System.Math.Max(items.Count - 1, 0) * group.spacing;
        contentRectTra.sizeDelta = new Vector2(contentRectTra.sizeDelta.x, height);

    }
}
