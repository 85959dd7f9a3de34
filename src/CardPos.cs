/*
 * Tags a GameObject with an integer, CardPosNum, set in the inspector.
 */
using UnityEngine;

public class CardPos : MonoBehaviour
{
    public int CardPosNum;
}
