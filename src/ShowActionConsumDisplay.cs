/*
 * Writes an integer cost into the first Text found on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowActionConsumDisplay : MonoBehaviour
{
    public void SetThis(int value)
    {
        GetComponentInChildren<Text>().text = value.ToString();
    }
}
