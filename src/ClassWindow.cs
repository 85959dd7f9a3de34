/*
 * Component whose only member is a public Button reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassWindow : MonoBehaviour
{
    public Button Btn;
}
