/*
 * Fills a skill panel from a PlayerProperty: it always shows the current level, and until the
 * level cap it also shows the next level's number, description, experience bar and text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPropertyDisplay : MonoBehaviour
{
    public Text CurrentLevelText;
    public Text NextLevelText;
    public Text NextLevelDescript;
    public DisplayBar ExperienceDisplayBar;
    public Text ShowExperienceDisplay;

    public void SetPlayerPropertyDisplay(PlayerProperty playerProperty)
    {
        CurrentLevelText.text = "等级" + playerProperty.CurrentLevel.ToString();

        // Same cap as PlayerProperty.UpGrade: 6, or 5 for 厨.
        int levelCap = 6;
        if (playerProperty.propertyType == PlayerPropertyType.厨)
        {
            levelCap = 5;
        }
        if (playerProperty.CurrentLevel == levelCap)
        {
            NextLevelText.text = "Max";
            NextLevelDescript.text = "属性已经满级";
        }
        else
        {
            NextLevelText.text = "等级" + (playerProperty.CurrentLevel + 1).ToString();
            // Reads the row by position, CurrentLevel - 1, so level 2 uses index 1; this assumes
            // the rows are stored in level order starting from 1.
            NextLevelDescript.text = playerProperty.playerPropertyLevelInfoList[playerProperty.CurrentLevel - 1].EffectDescriptStr;
            ExperienceDisplayBar.MoveBar(playerProperty.CurrentExperience, playerProperty.playerPropertyLevelInfoList[playerProperty.CurrentLevel - 1].NextLevelExperience);
            // Shown as current experience over threshold, e.g. "150/300".
            ShowExperienceDisplay.text = playerProperty.CurrentExperience.ToString() + "/" + playerProperty.playerPropertyLevelInfoList[playerProperty.CurrentLevel - 1].NextLevelExperience.ToString();
        }
    }
}
