/*
 * Plays a set of UI animations on its own GameObject: a looping per-frame effect picked by
 * animationType, plus coroutines that fade, scale, stretch the height of, slide, or float text on
 * that object. Update runs the chosen effect every frame, while the coroutine methods are started
 * by callers and end by deactivating or destroying the object. All the fade code shares one
 * CanvasGroup field, cg, which is added the first time any method finds it null. The height
 * methods share rect the same way. The timed effects in Update share one time counter, and
 * FadeOutAndDestroy ends every coroutine running on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 一个UI动画的集合
/// </summary>
public class UIAnimation : MonoBehaviour
{
    /// <summary>
    /// Distance moved on each frame by the 上下浮动 and 向上浮出 modes; it is not scaled by Time.deltaTime,
    /// so the speed on screen depends on the frame rate.
    /// </summary>
    float floattingSpeed = 0.004f; //浮动速度
    public UpdateAnimationType animationType; //动画类型
    float floattingPeriod = 0.3f;     //浮动周期
    bool isUP = true;                 //浮动方向状态
    float time;                       //计时器
    /// <summary>
    /// Units moved along +x on each frame by the 向右移动 mode, also not scaled by deltaTime.
    /// </summary>
    public float MovingRightSpeed;    //整体往左的速度
    float DestroyTime = 1.5f;
    float TextJupingTime = 0.25f;     //文字跳动切换的时间
    bool SmallOrBig = true;           //小一点还是大一点
    /// <summary>
    /// Every frame this runs only the branch whose enum value equals animationType; the branches
    /// are separate ifs, but one value can match only one of them.
    /// </summary>
    private void Update()
    {
        // Moves floattingSpeed per frame in the current direction and flips the direction each
        // time the shared counter passes floattingPeriod, so the object bobs around its start
        // point.
        if (animationType.Equals(UpdateAnimationType.上下浮动))
        {
            //控制移动方向
            if (isUP)
                //物体向上移动
                transform.Translate(Vector2.up * floattingSpeed);
            else
                //物体向下移动
                transform.Translate(Vector2.down * floattingSpeed);
            //计数
            time += Time.deltaTime;
            //时间到了就换方向
            if (time >= floattingPeriod)
            {
                // The counter is reset to zero rather than reduced by the period, so any time past
                // 0.3 s in that frame is dropped.
                time = 0;
                isUP = !isUP;
            }
        }
        //整个向右动
        if (animationType.Equals(UpdateAnimationType.向右移动))
        {
            transform.Translate(Vector2.right * MovingRightSpeed);
            // Screen.width / 2 is integer division, so on a 1921-pixel-wide screen the object is
            // destroyed once its local x passes 960; it is compared with local position, not
            // screen coordinates.
            if (transform.localPosition.x > Screen.width / 2)

                DestroyImmediate(gameObject);
        }
        //淡入淡出
        if (animationType.Equals(UpdateAnimationType.淡入淡出))
        {
            // The CanvasGroup is added here the first time, so a separate setup call is not
            // needed; it starts at full alpha.
            if (cg == null)
            {
                cg = gameObject.AddComponent<CanvasGroup>();
                cg.alpha = 1;
            }
            // Alpha moves by Time.deltaTime, so each fade from 1 to 0 or back takes about one
            // second. Because CgAlphaIsRaising starts false, the first fade goes downward from 1.
            if (CgAlphaIsRaising)
            {
                if (cg.alpha >= 1)
                {
                    CgAlphaIsRaising = false;
                    cg.alpha -= Time.deltaTime;
                }
                else
                {
                    cg.alpha += Time.deltaTime;
                }

            }
            else
            {
                // When a limit is reached, the direction flips and the same frame already steps
                // the other way, so alpha does not stay at 0 or 1 for an extra frame.
                if (cg.alpha <= 0)
                {
                    CgAlphaIsRaising = true;
                    cg.alpha += Time.deltaTime;
                }
                else
                {
                    cg.alpha -= Time.deltaTime;
                }
            }
        }
        if (animationType.Equals(UpdateAnimationType.向上浮出))
        {
            transform.Translate(Vector2.up * floattingSpeed);
            time += Time.deltaTime;
            // The object rises for DestroyTime (1.5 s) on the shared counter and is then
            // destroyed.
            if (time >= DestroyTime)
                Destroy(gameObject);
        }
        if (animationType.Equals(UpdateAnimationType.文字跳动))
        {
            time += Time.deltaTime;

            // Every TextJupingTime (0.25 s) the flag flips and the Text is restyled. SmallOrBig
            // starts true, so the first switch gives blue at size 37, the next red at 40. A Text
            // component on this object is required.
            if (time >= TextJupingTime)
            {
                time = 0;
                SmallOrBig = !SmallOrBig;
                if (SmallOrBig)
                {
                    GetComponent<Text>().color = Color.red;
                    GetComponent<Text>().fontSize = 40;
                }
                else
                {
                    GetComponent<Text>().color = Color.blue;
                    GetComponent<Text>().fontSize = 37;
                }
            }

        }
    }
    /// <summary>
    /// Direction of the 淡入淡出 ping-pong; true while alpha rises.
    /// </summary>
    private bool CgAlphaIsRaising;
    /// <summary>
    /// CanvasGroup that every fade here shares; each method that needs it adds it when this is
    /// null.
    /// </summary>
    private CanvasGroup cg;
    /// <summary>
    /// Puts alpha back to fully visible, adding the CanvasGroup if needed; interactable is left as
    /// it was.
    /// </summary>
    public void ResetAlpha()
    {
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        else
            cg.alpha = 1;

    }
    /// <summary>
    /// 缓慢消失
    /// </summary>
    /// <returns></returns>
    public IEnumerator FadeOut(float time = 0.3f)
    {
        // Alpha falls by deltaTime/time per frame, so a full fade lasts time seconds. With time
        // 0.3 at 60 fps that is about 0.056 per frame, or 18 frames. Alpha is not reset first, so
        // starting from 0.5 the loop ends at zero after about 0.15 s. It also stops once t reaches
        // time, and the object is then deactivated.
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        cg.interactable = false;
        float t = 0;
        while (t < time && cg.alpha > 0)
        {
            cg.alpha -= Time.deltaTime / time;
            t += Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }

    #region 拉伸高度
    private RectTransform rect;
    /// <summary>
    ///拉伸高度 
    /// </summary>
    public IEnumerator HeightUp(float time)
    {
        // The height rises from 0 back to the height read at the start, at OriginHeight/time per
        // second. For example, 200 with time 0.5 grows by 400 units per second. The loop adds
        // steps without clamping, so the last frame can end slightly above the starting height.
        gameObject.SetActive(true);
        if (rect == null)
        {
            rect = GetComponent<RectTransform>();
        }
        float OriginHeight = rect.sizeDelta.y;
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, 0);
        while (rect.sizeDelta.y < OriginHeight)
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + (OriginHeight * Time.deltaTime) / time);
            yield return null;
        }
    }
    /// <summary>
    /// 拉伸高度后销毁
    /// </summary>
    /// <param name="time"></param>
    /// <param name="showTime"></param>
    /// <param name="fadeTime"></param>
    /// <returns></returns>
    public IEnumerator HeightUpAndDestroy(float time, float showTime, float fadeTime)
    {
        // Same growth as HeightUp, then a wait of showTime, then a fade over fadeTime; the object
        // is destroyed at the end, not just hidden.
        gameObject.SetActive(true);
        if (rect == null)
        {
            rect = GetComponent<RectTransform>();
        }
        float OriginHeight = rect.sizeDelta.y;
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, 0);
        while (rect.sizeDelta.y < OriginHeight)
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + (OriginHeight * Time.deltaTime) / time);

            yield return null;
        }
        yield return new WaitForSeconds(showTime);

        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        cg.interactable = false;
        float t = 0;
        while (t < fadeTime && cg.alpha > 0)
        {
            cg.alpha -= Time.deltaTime / fadeTime;
            t += Time.deltaTime;
            yield return null;
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// 拉伸后渐白
    /// </summary>
    /// <param name="time"></param>
    /// <param name="showTime"></param>
    /// <param name="fadeTime"></param>
    /// <returns></returns>
    public IEnumerator HeightUpAndFadeOut(float time, float showTime, float fadeTime)
    {
        // Alpha is set to 1 before growing so a panel hidden by an earlier fade shows again. After
        // the grow, the pause and the fade, the object is only deactivated, so it can be played
        // again.
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        cg.alpha = 1;
        gameObject.SetActive(true);
        if (rect == null)
        {
            rect = GetComponent<RectTransform>();
        }
        float OriginHeight = rect.sizeDelta.y;
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, 0);
        while (rect.sizeDelta.y < OriginHeight)
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + (OriginHeight * Time.deltaTime) / time);

            yield return null;
        }
        yield return new WaitForSeconds(showTime);

        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        cg.interactable = false;
        float t = 0;
        while (t < fadeTime && cg.alpha > 0)
        {
            cg.alpha -= Time.deltaTime / fadeTime;
            t += Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 压低高度
    /// </summary>
    public IEnumerator HeightBack(float time)
    {
        if (rect == null)
        {
            rect = GetComponent<RectTransform>();
        }
        // Shrinks at the starting height per time seconds until the height is zero or below, then
        // deactivates. The height is left there, and the HeightUp methods take the current height
        // as their target.
        float OriginHeight = rect.sizeDelta.y;
        while (rect.sizeDelta.y > 0)
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y - (OriginHeight * Time.deltaTime) / time);
            yield return null;
        }
        gameObject.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Unlike the other fades, this looks up an existing CanvasGroup and forces alpha to 1 first.
    /// StopAllCoroutines ends every coroutine on this component, including a text loop that started
    /// this fade, before DestroyImmediate removes the object that same frame.
    /// </summary>
    public IEnumerator FadeOutAndDestroy(float time)
    {
        cg = GetComponent<CanvasGroup>();
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();

        }
        cg.alpha = 1;
        cg.interactable = false;
        float t = 0;
        while (t < time && cg.alpha > 0)
        {
            cg.alpha -= Time.deltaTime / time;
            t += Time.deltaTime;

            yield return null;
        }
        this.StopAllCoroutines();
        DestroyImmediate(this.gameObject);
    }
    /// <summary>
    /// 缓慢显示
    /// </summary>
    public IEnumerator FadeIn(float time = 0.3f)
    {
        // Alpha starts at 0 and rises by deltaTime/time per frame. Clicks stay blocked by
        // interactable = false until the loop ends, when alpha has reached 1 or time has passed.
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
        }
        cg.alpha = 0;
        cg.interactable = false;
        gameObject.SetActive(true);
        float t = 0;
        while (t < time && cg.alpha < 1)
        {
            cg.alpha += Time.deltaTime / time;
            t += Time.deltaTime;
            yield return null;
        }
        cg.interactable = true;
    }
    /// <summary>
    /// 淡入（展示一下）淡出
    /// </summary>
    /// <returns></returns>
    public IEnumerator FadeInAndOut(float time, float StayTime)
    {
        // Each step waits for the previous one because its StartCoroutine is yielded. The total is
        // about 2 × time + StayTime, and the object ends inactive through FadeOut.
        gameObject.SetActive(true);
        yield return StartCoroutine(FadeIn(time));
        yield return new WaitForSeconds(StayTime);
        yield return StartCoroutine(FadeOut(time));
    }
    private void SetZero()
    {
        transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// 小-> 大显示
    /// </summary>
    public IEnumerator ScaleIn(float time = 0.3f)
    {
        // Scale grows from zero to 1 over time seconds. SetOne snaps it to exactly 1 on the frame
        // it reaches or passes 1, so it never ends above 1.
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        gameObject.SetActive(true);
        SetZero();
        while (transform.localScale.x < 1)
        {
            transform.localScale += Vector3.one * Time.deltaTime / time;
            if (transform.localScale.x >= 1)
            {
                SetOne();
            }
            yield return null;
        }

    }
    private void SetOne()
    {
        transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Sets the 0.3 starting and ending scale used by ScaleHalfIn and ScaleHalfOut.
    /// </summary>
    private void SetHalf()
    {
        transform.localScale = 0.3f * Vector3.one;
    }
    /// <summary>
    /// 收回
    /// </summary>
    public IEnumerator ScaleOut(float time)
    {
        // Shrinks from 1 at 1/time per second and deactivates once the x scale is zero or below;
        // the scale is not reset, so later calls that start from SetZero or SetOne set it again.
        SetOne();
        while (transform.localScale.x > 0)
        {
            transform.localScale -= Vector3.one * Time.deltaTime / time;
            yield return null;
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Starts at 0.3 and grows at 1/time per second, so it takes 0.7 × time. With time 1 that is
    /// 0.7 s, after which the scale is snapped to 1.
    /// </summary>
    public IEnumerator ScaleHalfIn(float time)
    {
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        gameObject.SetActive(true);
        SetHalf();
        while (transform.localScale.x < 1)
        {
            transform.localScale += Vector3.one * Time.deltaTime / time;
            yield return null;
        }
        SetOne();
    }

    /// <summary>
    /// The reverse of ScaleHalfIn: from 1 down to 0.3 in 0.7 × time, then the object is
    /// deactivated.
    /// </summary>
    public IEnumerator ScaleHalfOut(float time)
    {
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        SetOne();
        while (transform.localScale.x > 0.3)
        {
            transform.localScale -= Vector3.one * Time.deltaTime / time;
            yield return null;
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// A void method that starts a 0.2 s ScaleOut, so it can be called without starting a
    /// coroutine.
    /// </summary>
    public void StandarScaleOut()
    {
        StartCoroutine(ScaleOut(0.2f));
    }
    /// <summary>
    /// 依次初始位置，大小不变，目标位置
    /// 大小不变，要是想让强弱一下可以设置为从左时

    ///     从右边，从左边才能正确适配，，为啥
    /// 那你其实已经把他移动到初始位置，其 锚点分布不对，导致的问题，想要准确显示，需要设置正确的目标位置
    /// .
    /// 目标是 下方，或者左边 这就是正确的 目标位置，，  锚点可以不变，设置相反的方向位置
    /// 目标是上方或者右边 这不是正确的 目标位置 ，，  锚点可以不变，但是设置相反的方向位置
    /// </summary>
    public IEnumerator MoveIn(MoveInDerection moveInDerection, float MoveTime)
    {
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }
        Vector2 OriginLocalPos = transform.localPosition;
        switch (moveInDerection)
        {
            case MoveInDerection.从下:
                //从下移动的时候，其实初始位置应该是屏幕下边界往下一个自己的高度一半距离的位置，，，，，，因为只有初始位置 是这个位置的时候，你点击移动按钮就确保他是从下边进入的了
                float NewY1 = this.GetComponent<RectTransform>().rect.y / 2;
                // RectTransform.rect.y is the rect's lower edge relative to the pivot, −pivot.y ×
                // height. With a center pivot and height 200, rect.y is −100 and the start y is
                // −50; the object then slides back to its original position.
                Debug.Log("NewY1" + NewY1);
                transform.localPosition = new Vector2(OriginLocalPos.x, NewY1);
                break;
            case MoveInDerection.从右:
                // The horizontal cases work the same way with rect.x: a center pivot and width 300
                // give a start x of −75 for 从右 and +75 for 从左.
                float NewX2 = this.GetComponent<RectTransform>().rect.x / 2;
                transform.localPosition = new Vector2(NewX2, OriginLocalPos.y);
                break;
            case MoveInDerection.从上:
                float NewY3 = -this.GetComponent<RectTransform>().rect.y / 2;
                transform.localPosition = new Vector2(OriginLocalPos.x, NewY3);
                break;
            case MoveInDerection.从左:
                float NewX4 = -this.GetComponent<RectTransform>().rect.x / 2;

                transform.localPosition = new Vector2(NewX4, OriginLocalPos.y);
                break;
            default:
                break;
        }
        // Speed is computed once from the start distance. If the start equals the original
        // position, the distance is 0 and the loop below is skipped.
        float speed = Vector2.Distance(OriginLocalPos, transform.localPosition) / MoveTime;
        while (Vector2.Distance(OriginLocalPos, transform.localPosition) > 0.01f)
        {

            // Each frame moves speed * deltaTime units, so the slide lasts MoveTime seconds at any
            // frame rate. For example, a 300-unit distance with MoveTime 0.5 gives speed 600 and
            // 10 units per frame at 60 frames per second.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, OriginLocalPos, (speed * Time.deltaTime));
            yield return null;

        }
    }
    /// <summary>
    /// 特定固定长度的移动
    /// </summary>
    /// <param name="moveInDerection"></param>
    /// <param name="MoveTime"></param>
    /// <param name="FixDistance"></param>
    /// <returns></returns>
    public IEnumerator MoveInFixDistance(MoveInDerection moveInDerection, float MoveTime, float FixDistance)
    {
        // The Button on this same object, not its children, is disabled during the slide so it
        // can't be clicked mid-move.
        disableAllBtn();
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
        }
        cg.interactable = true;
        cg.alpha = 1;
        // The object is shifted FixDistance away on the side named by the direction, then moved
        // back. For example, 从下 with FixDistance 100 starts 100 units below and rises to its
        // original place.
        Vector2 OriginLocalPos = transform.localPosition;
        switch (moveInDerection)
        {
            case MoveInDerection.从下:

                float newY = OriginLocalPos.y - FixDistance;
                transform.localPosition = new Vector2(OriginLocalPos.x, newY);
                break;
            case MoveInDerection.从右:

                float newX = OriginLocalPos.x + FixDistance;
                transform.localPosition = new Vector2(newX, OriginLocalPos.y);
                break;
            case MoveInDerection.从上:

                float newY1 = OriginLocalPos.y + FixDistance;
                transform.localPosition = new Vector2(OriginLocalPos.x, newY1);

                break;
            case MoveInDerection.从左:

                float newX1 = OriginLocalPos.x - FixDistance;
                transform.localPosition = new Vector2(newX1, OriginLocalPos.y);


                break;
            default:
                break;
        }
        float speed = Vector2.Distance(OriginLocalPos, transform.localPosition) / MoveTime;
        // MoveTowards never overshoots, so the object lands exactly on OriginLocalPos before the
        // distance drops under 0.1; the button is re-enabled only after that.
        while (Vector2.Distance(OriginLocalPos, transform.localPosition) > 0.1f)
        {
            Debug.Log("Running");
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, OriginLocalPos, (speed * Time.deltaTime));
            yield return null;
        }
        enableAllBtn();
    }
    /// <summary>
    /// 特定固定长度的移动
    /// </summary>
    /// <param name="moveInDerection"></param>
    /// <param name="MoveTime"></param>
    /// <param name="FixDistance"></param>
    /// <returns></returns>
    public IEnumerator MoveOutFixDistance(MoveInDerection moveInDerection, float MoveTime, float FixDistance)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
        }
        cg.alpha = 1;
        Vector2 OriginLocalPos = transform.localPosition;
        // Vector2.down is kept as the target only when the direction matches none of the cases.
        Vector2 TargetPos = Vector2.down;
        switch (moveInDerection)
        {
            case MoveInDerection.从下:
                float newY = OriginLocalPos.y - FixDistance;
                TargetPos = new Vector2(OriginLocalPos.x, newY);
                break;
            case MoveInDerection.从右:
                float newX = OriginLocalPos.x + FixDistance;
                TargetPos = new Vector2(newX, OriginLocalPos.y);
                break;
            case MoveInDerection.从上:
                float newY1 = OriginLocalPos.y + FixDistance;
                TargetPos = new Vector2(OriginLocalPos.x, newY1);
                break;
            case MoveInDerection.从左:
                float newX1 = OriginLocalPos.x - FixDistance;
                TargetPos = new Vector2(newX1, OriginLocalPos.y);
                break;
            default:
                break;
        }
        // Here the object leaves its current spot toward the side named by the direction. For
        // example, 从右 with FixDistance 100 moves it 100 units right in MoveTime.
        float speed = Vector2.Distance(TargetPos, transform.localPosition) / MoveTime;
        while (Vector2.Distance(TargetPos, transform.localPosition) > 0.1f)
        {
            Debug.Log("Running");
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, TargetPos, (speed * Time.deltaTime));
            yield return null;
        }
        // After it is hidden, the object is put back at its start position so the next MoveIn or
        // MoveOut begins from the same place.
        gameObject.SetActive(false);
        transform.localPosition = OriginLocalPos;

    }

    /// <summary>
    /// Only a Button on this GameObject is affected; without one this does nothing.
    /// </summary>
    void disableAllBtn()
    {
        if (GetComponent<Button>() != null)
        {
            GetComponent<Button>().interactable = false;
        }
    }
    void enableAllBtn()
    {
        if (GetComponent<Button>() != null)
        {
            GetComponent<Button>().interactable = true;
        }
    }


    /// <summary>
    /// 显示文字并移动然后消失
    /// </summary>
    /// <param name="Str"></param>
    /// <returns></returns>
    public IEnumerator TextShowAni(string Str, float MovingTime, float FadingTime)
    {
        gameObject.SetActive(true);
        GetComponent<Text>().text = Str;
        float timer = 0;
        while (timer < MovingTime)
        {
            // Vector3.up × deltaTime rises one unit per second, so MovingTime 2 lifts the text 2
            // units before it fades and is destroyed.
            transform.Translate(Vector3.up * Time.deltaTime);
            timer += Time.deltaTime;
            yield return null;
        }
        yield return StartCoroutine(FadeOutAndDestroy(FadingTime));
    }
    public IEnumerator TextShowAni2(string Str, float MovingSpeed, float FadeStart, float FadingTime)
    {
        gameObject.SetActive(true);
        GetComponent<Text>().text = Str;
        float timer = 0f;
        bool StartToFade = false;
        // The loop has no exit; it ends when FadeOutAndDestroy stops all coroutines on this
        // component and destroys the object.
        while (true)
        {
            transform.Translate(Vector3.up * Time.deltaTime * MovingSpeed);
            timer += Time.deltaTime;
            // StartToFade makes the fade start once only, the first frame after FadeStart seconds.
            // The text keeps rising while it fades because both coroutines run side by side.
            if (timer > FadeStart && !StartToFade)
            {
                StartCoroutine(FadeOutAndDestroy(FadingTime));
                StartToFade = !StartToFade;
            }
            yield return null;
        }
    }
    /// <summary>
    /// Same behavior as TextShowAni2: rise at MovingSpeed, start a fade after FadeStart, end when
    /// the object is destroyed.
    /// </summary>
    public IEnumerator TextShowAni3(string Str, float MovingSpeed, float FadeStart, float FadingTime)
    {
        gameObject.SetActive(true);
        GetComponent<Text>().text = Str;
        float timer = 0f;
        bool StartToFade = false;
        while (true)
        {
            transform.Translate(Vector3.up * Time.deltaTime * MovingSpeed);
            timer += Time.deltaTime;
            if (timer > FadeStart && !StartToFade)
            {
                StartCoroutine(FadeOutAndDestroy(FadingTime));
                StartToFade = !StartToFade;
            }
            yield return null;
        }
    }
    /// <summary>
    /// The text stays in place for StandingTime seconds, then fades over FadingTime and is
    /// destroyed.
    /// </summary>
    public IEnumerator TextShowStillAni(string Str, float StandingTime, float FadingTime)
    {
        gameObject.SetActive(true);
        GetComponent<Text>().text = Str;
        yield return new WaitForSeconds(StandingTime);
        yield return StartCoroutine(FadeOutAndDestroy(FadingTime));
    }
    public IEnumerator ScaleToNormal(float Scale, float ScaleChangeSpeed, float StillTime = 0.2f)
    {
        gameObject.SetActive(true);
        transform.localScale = Vector3.one * Scale;
        yield return new WaitForSeconds(StillTime);
        // ScaleChangeSpeed is seconds per unit of scale. Scale 2 with ScaleChangeSpeed 0.5 shrinks
        // by 2 per second and reaches 1 in 0.5 s. If Scale is 1 or less, the loop is skipped and
        // the scale is simply set to 1.
        while (transform.localScale.x > 1)
        {
            transform.localScale -= Vector3.one * Time.deltaTime / ScaleChangeSpeed;
            yield return null;
        }
        SetOne();
    }
    /// <summary>
    /// Destroys the object at the end of the frame, unlike the DestroyImmediate calls elsewhere
    /// here.
    /// </summary>
    public void DestroyThis()
    {
        Destroy(gameObject);
    }
}
/// <summary>
/// Pairs a text string with an EventType value; both fields are public and can be changed after
/// construction.
/// </summary>
public struct OneSentenceEventStr
{
    public OneSentenceEventStr(string str, EventType eventType)
    {
        Str = str;
        this.eventType = eventType;
    }
    public string Str;
    public EventType eventType;
}
