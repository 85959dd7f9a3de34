/*
 * Moves a fish sprite side to side in the fishing UI in bursts of random speed, and floats it
 * upward once it is caught. SetFishSwim must run before Update does anything useful, because it
 * fetches the Animator and draws the first period and speed. Whenever a period ends, a new
 * duration and speed are drawn between the min and max fields. The fish turns around past ±140.
 * GetFish switches to a static sprite that faces the current direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishSwim : MonoBehaviour
{
    private bool MoveLeft;
    private Animator animator;
    private float maxPeriod=1.5f;
    private float minPeriod=0.5f;
    private float period;
    private float currentTime;
    private float maxSpeed=0.06f;
    private float minSpeed=0.03f;
    private float currentSpeed;
    private bool IsGetFish;
    public Sprite MoveLeftGetFish;
    public Sprite MoveRightGetFish;

    /// <summary>
    /// Difficulty sets the per-frame speed range: Easy 0.01–0.03, Nomal 0.01–0.04, all others
    /// 0.02–0.05. The starting x is an integer in -100..99, because integer Random.Range excludes
    /// its maximum.
    /// </summary>
    public void SetFishSwim(FishDifficulty fishDifficulty) {
        MoveLeft = true;
        IsGetFish = false;
        animator = GetComponent<Animator>();
        switch (fishDifficulty)
        {
            case FishDifficulty.Easy:
                maxSpeed = 0.03f;
                minSpeed = 0.01f;
                break;
            case FishDifficulty.Nomal:
                maxSpeed = 0.04f;
                minSpeed = 0.01f;
                break;
            case FishDifficulty.Hard:
                maxSpeed = 0.05f;
                minSpeed = 0.02f;
                break;
            default:
                maxSpeed = 0.05f;
                minSpeed = 0.02f;
                break;
        }
        ChangePeriod();
        transform.localPosition = new Vector2(Random.Range(-100, 100), transform.localPosition.y);
    }

    private void Update()
    {
        if (!IsGetFish)
        {
            Swming();
        }
        else
        {
            transform.Translate(new Vector2(0,0.06f));
        }
    }

    private void Swming()
    {
        // The bounds are checked before moving. The Animator's MoveLeft bool is kept in step with
        // the direction so the sprite faces the way it travels.
        if (transform.localPosition.x < -140)
        {
            MoveLeft = false;
            animator.SetBool("MoveLeft", MoveLeft);
        }
        if (transform.localPosition.x > 140)
        {
            MoveLeft = true;
            animator.SetBool("MoveLeft", MoveLeft);
        }
        // currentTime counts seconds. Once it reaches period, a new period between 0.5 and 1.5 s
        // and a new speed are drawn, and the fish still moves this frame at the new speed.
        currentTime += Time.deltaTime;
        if (currentTime < period)
        {
            if (MoveLeft)
            {
                transform.Translate(new Vector2(-currentSpeed, 0));
            }
            else
            {
                transform.Translate(new Vector2(currentSpeed, 0));
            }
        }
        else
        {
            ChangePeriod();
            if (MoveLeft)
            {
                transform.Translate(new Vector2(-currentSpeed, 0));
            }
            else
            {
                transform.Translate(new Vector2(currentSpeed, 0));
            }
        }
    }

    private void ChangePeriod()
    {
        period = Random.Range(minPeriod, maxPeriod);
        currentSpeed = Random.Range(minSpeed, maxSpeed);
        currentTime = 0;
    }


    private void TurnAround()
    {
        MoveLeft = !MoveLeft;
        animator.SetBool("MoveLeft", MoveLeft);
    }

    public void GetFish()
    {
        SoundManager.Instance.PlaySound("同学收获知识", 0.5f);
        IsGetFish = true;
        // The Animator is removed so the Image sprite set below is what is shown. From then on,
        // Update only drifts the fish up by 0.06 per frame.
        Destroy(animator);
        if (MoveLeft)
        {
            GetComponent<Image>().sprite = MoveLeftGetFish;
        }
        else
        {
            GetComponent<Image>().sprite = MoveRightGetFish;
        }
       
    }
}
