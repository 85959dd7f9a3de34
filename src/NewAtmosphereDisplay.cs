/*
 * Tracks a class atmosphere score, plus a level kept in the static CurrentAtmosphere, and writes
 * both to UI text. The score changes through CLassAtmosphereChange, and through
 * CLassAtmosphereChangeByTime, which adds AtmosphereDeclane per time block.
 * NewDeterminCurrentClassAtmosphere steps the level by one at a score of +15 or −15 and keeps the
 * remainder. DeterminCurrentClassAtmosphere sets the level straight from the score divided by
 * AtmosphereLevel. ReSetClassAtmosphere zeroes the score and returns the level to 平静.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewAtmosphereDisplay : MonoBehaviour
    {
    [HideInInspector]
    public int ClassAtmosphereValue;

    public int AtmosphereDeclane;
    /// <summary>
    /// Static, so every instance shares the same level.
    /// </summary>
    public static ClassAtmosphereStat CurrentAtmosphere ;

    public Text CurrentAtmosphereText;

    public void CLassAtmosphereChange(int Value)
    {
        ClassAtmosphereValue += Value;
    }

    public void CLassAtmosphereChangeByTime(int TimeCount)
    {
        // Adds the per-block change once per block. Example: AtmosphereDeclane −2 with TimeCount 3
        // adds −6.
        ClassAtmosphereValue += AtmosphereDeclane*TimeCount;
    }

    public void ReSetClassAtmosphere()
    {
        ClassAtmosphereValue = 0;
        ReSetCurrentClassAtmosphere();
    }

    public void ReSetCurrentClassAtmosphere()
    {
        CurrentAtmosphere = ClassAtmosphereStat.平静;

        // The per-block change is the sum of Get氛围衰减 over GameManager's students at reset time. It
        // is not recomputed until the next reset.
        DetermineAtmosphereDeclane();

        UpdateDisplay();

        // These lines overwrite the texts UpdateDisplay just wrote, so the level name and its
        // numeric value are what stay on screen.
        CurrentAtmosphereText.text = "课堂氛围:" + CurrentAtmosphere;

        氛围描述Text.text = "氛围效果，当学生获得知识时，获得知识量额外" + (int)CurrentAtmosphere;
    }

    private void DetermineAtmosphereDeclane()
    {
        int total = 0;

        foreach (var student in GameManager.Instance.StudentList)
        {
            total+=student.Get氛围衰减();
        }
        AtmosphereDeclane = total;
    }

    public void NewDeterminCurrentClassAtmosphere()
    {
        // Steps at most one level per call. A score of 32 levels up once and leaves 17, and the
        // next call steps again. At level 3 the clamp holds the level, but 15 is still taken off
        // the score.
        if (ClassAtmosphereValue >= 15)
        {
            CurrentAtmosphere = (ClassAtmosphereStat)Mathf.Clamp((int)CurrentAtmosphere + 1, -3, 3);

            ClassAtmosphereValue -= 15;

            CardSystem.Instantce.ClassEventPanel.氛围提升();
        }
        else if(ClassAtmosphereValue <= -15)
        {
            CurrentAtmosphere = (ClassAtmosphereStat)Mathf.Clamp((int)CurrentAtmosphere - 1, -3, 3);

            ClassAtmosphereValue += 15;

            CardSystem.Instantce.ClassEventPanel.氛围降低();
            
        }
        UpdateDisplay();

        CurrentAtmosphereText.text = "课堂氛围:" + CurrentAtmosphere;

        氛围描述Text.text = "氛围效果，当学生获得知识时，获得知识量额外" + (int)CurrentAtmosphere;
    }

    private void UpdateDisplay()
    {
        氛围值.text = "课堂氛围"+ ClassAtmosphereValue+"℃";

        CurrentAtmosphereText.text = CurrentAtmosphere.ToString();
        // Sets the description for each named level. A level not listed here leaves the previous
        // description in place.
        switch (CurrentAtmosphere)
        {
            case ClassAtmosphereStat.平静:
                氛围描述Text.text = "当前氛围无加成";
                break;
            case ClassAtmosphereStat.活跃:
                氛围描述Text.text = "学生获得知识量中幅提高";
                break;
            case ClassAtmosphereStat.轻松:
                氛围描述Text.text = "学生获得知识量小幅提高";
                break;
            case ClassAtmosphereStat.求知:
                氛围描述Text.text = "学生获得知识量大幅提高";
                break;
            case ClassAtmosphereStat.无聊:
                氛围描述Text.text = "学生获得知识量小幅降低";
                break;
            case ClassAtmosphereStat.催眠:
                氛围描述Text.text = "学生获得知识量中幅降低";
                break;
            case ClassAtmosphereStat.煎熬:
                氛围描述Text.text = "学生获得知识量大幅降低";
                break;
        }
    }

    public int AtmosphereLevel;

    public Text 氛围值;

    public Text 氛围描述Text;

    public Text AtmosphereDeclaneText;


    public void DeterminCurrentClassAtmosphere()
    {
        // Integer division truncates toward zero. With AtmosphereLevel 10, a score of 27 gives 2
        // and −27 gives −2. The result is then clamped to −3..3, and an AtmosphereLevel of 0
        // throws DivideByZeroException.
        int value = ClassAtmosphereValue/ AtmosphereLevel;

        value = Mathf.Clamp(value, -3, 3);

        CurrentAtmosphere = (ClassAtmosphereStat)value;

        UpdateDisplay();
    }
}
