/*
 * Shows a value as a bar whose rect slides left by the unfilled fraction of its full width, with a
 * text label beside it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayBar : MonoBehaviour
{
    public RectTransform BarRect;
    float TotalWidth;
    public Text ValueText;

    private void Awake()
    {
        TotalWidth = BarRect.rect.width;
    }

    public void MoveBar(float Nowvalue,float MaxValue)//Synchronization
    {
        float Percentage = Nowvalue / MaxValue;
        Percentage = Mathf.Clamp(Percentage,0f,1f);
        // The width read in Awake may be zero, so it is read again on first use.
        if (TotalWidth == 0)
            TotalWidth = BarRect.rect.width;
        ValueText.text = Nowvalue.ToString();

        // Example: 30 of 120 with a width of 200 gives 0.25 and a shift of 150; moving both
        // offsets by -150 slides the rect while keeping its width.
        float shift = (1 - Percentage) * TotalWidth;
        BarRect.offsetMax = new Vector2(-shift,0);
        BarRect.offsetMin= new Vector2(-shift, 0);
    }
    public void MoveBar(float Nowvalue, float MaxValue,string Str)//Synchronization
    {
        float Percentage = Nowvalue / MaxValue;
        // Caps the fraction only above 1, unlike the first overload.
        if (Percentage >= 1)
            Percentage = 1;
        if (TotalWidth == 0)
            TotalWidth = BarRect.rect.width;
        ValueText.text = Str +"："+ Nowvalue.ToString();

        float shift = (1 - Percentage) * TotalWidth;
        BarRect.offsetMax = new Vector2(-shift, 0);
        BarRect.offsetMin = new Vector2(-shift, 0);
    }

    public void MoveBar(float Nowvalue, float MaxValue,float ValueChange)//Synchronization
    {
        float Percentage = Nowvalue / MaxValue;
        if (TotalWidth == 0)
            TotalWidth = BarRect.rect.width;
        // The label shows the change rather than the current value, and the fraction is not
        // capped.
        ValueText.text = ValueChange.ToString();

        float shift = (1 - Percentage) * TotalWidth;
        BarRect.offsetMax = new Vector2(-shift, 0);
        BarRect.offsetMin = new Vector2(-shift, 0);
    }


}
