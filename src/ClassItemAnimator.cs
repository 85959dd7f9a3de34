/*
 * Plays the classroom seating animation each time the object is enabled. The teacher slides in
 * from below, then the students drop in one after another from above. Disabling the object hides
 * every figure again, so the next enable replays the sequence from a hidden state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassItemAnimator : MonoBehaviour
{
    public UIAnimation TeacherSit;
    public List<UIAnimation> StudentSitList;
    public void ShowStudentSit()
    {
        // The coroutine runs on this component, so the sequence needs this GameObject to be
        // active.
        StartCoroutine(DoShowStudentSit());
    }
    private void OnEnable()
    {
        ShowStudentSit();
    }
    public IEnumerator DoShowStudentSit()
    {
        yield return new WaitForSeconds(0.2f);
        TeacherSit.gameObject.SetActive(true);
        StartCoroutine(TeacherSit.MoveInFixDistance(MoveInDerection.从下, 0.3f, 300));
        yield return new WaitForSeconds(0.2f);
        // Students start 0.15 s apart, and each slide is not awaited, so their 0.3 s moves
        // overlap.
        foreach (UIAnimation uIAnimation in StudentSitList)
        {
            uIAnimation.gameObject.SetActive(true);
            StartCoroutine(uIAnimation.MoveInFixDistance(MoveInDerection.从上, 0.3f, 650));
            yield return new WaitForSeconds(0.15f);
        }
    }
    /// <summary>
    /// Resetting every figure to inactive here is what makes the next enable start from a hidden
    /// state.
    /// </summary>
    private void OnDisable()
    {
        TeacherSit.gameObject.SetActive(false);
        foreach (UIAnimation uIAnimation in StudentSitList)
        {
            uIAnimation.gameObject.SetActive(false);
        }
    }
}
