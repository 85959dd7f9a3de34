/*
 * Bobs the object up and down: it moves 0.004 units each frame and reverses direction each time
 * 0.3 seconds of frame time have built up.
 */
using UnityEngine;

public class SelectIcon : MonoBehaviour
{
    float floattingSpeed = 0.004f;
    float floattingPeriod = 0.3f;

    bool isUP = true;

    float time;

    private void Update()
    {
        if (isUP)
        {
            transform.Translate(Vector2.up*floattingSpeed);
        }
        else
        {
            transform.Translate(Vector2.down*floattingSpeed);
        }

        time += Time.deltaTime;
        // Resetting to zero instead of subtracting drops any overshoot, so each half-cycle lasts
        // at least 0.3 s.
        if (time >= floattingPeriod)
        {
            time = 0;
            isUP = !isUP;
        }

    }


}
