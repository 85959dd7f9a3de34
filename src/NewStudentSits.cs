/*
 * Each time the object is enabled, the seats are revealed in list order after 0.2 s. Each one
 * slides up 300 units over 0.3 s, 0.15 s after the one before. Disabling the object hides every
 * seat, so the next enable plays the reveal again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewStudentSits : MonoBehaviour
{
    public List<UIAnimation> StudentSitList;

    public void ShowStudentSit() {
        StartCoroutine(DoShowStudentSit());
    }

    private void OnEnable() {
        ShowStudentSit();
    }

    public IEnumerator DoShowStudentSit() {
        yield return new WaitForSeconds(0.2f);
        foreach (UIAnimation item in StudentSitList) {
            item.gameObject.SetActive(true);
            StartCoroutine(item.MoveInFixDistance(MoveInDerection.从下, 0.3f, 300));
            yield return new WaitForSeconds(0.15f);
        }
    }

    /// <summary>
    /// Disabling the GameObject also stops the reveal coroutine, and seats it had not reached stay
    /// hidden.
    /// </summary>
    private void OnDisable() {
        foreach (UIAnimation item in StudentSitList) {
            item.gameObject.SetActive(false);
        }
    }
}
