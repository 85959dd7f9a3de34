/*
 * A MonoBehaviour with no members, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassEventPanel : MonoBehaviour
{
 
}
