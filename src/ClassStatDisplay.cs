/*
 * Shows a course's icon, stage name, star level and effect text. CourseUpgrade uses it for before
 * and after views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassStatDisplay : MonoBehaviour
{
    public Image ClassIcon;
    public Sprite YuwenSprite;
    public Sprite shuxueSprite;
    public Sprite yinyuSprite;

    public Text ClassStatText;

    public List<Image> StarList;
    public Sprite DarkStar;
    public Sprite LightStar;

    public Text EffectText;

    public void SetClassStatDisplay(CourseType courseType, string StatName, int level,string Effect)
    {
        // Course types not listed here leave the icon sprite as it was.
        switch (courseType)
        {
            case CourseType.数学课:
                ClassIcon.sprite = shuxueSprite;
                break;
            case CourseType.英语课:
                ClassIcon.sprite = yinyuSprite;
                break;
            case CourseType.语文课:
                ClassIcon.sprite = YuwenSprite;
                break;

        }
        ClassStatText.text = "阶段：" + StatName;
        // Every star is reset to dark first, so a lower level than the previous call does not
        // leave extra stars lit.
        foreach (Image image in StarList)
        {
            image.sprite = DarkStar;
        }

        // Lights the first level stars. For example, level 3 with five stars gives three light and
        // two dark. Level 0 or below lights none, and a level above StarList.Count throws
        // ArgumentOutOfRangeException.
        for (int i = 0; i < level; i++)
        {
            StarList[i].sprite = LightStar;
        }
        EffectText.text = Effect;
    }
}
