/// <summary>
/// Serializable named setting that can hold a bool, an int and a float; the int and the float
/// default to 0 when left out.
/// </summary>
[System.Serializable]
public class GameSettings
{
    public string SettingName;
    public bool SettingBool;
    public int SettingInt;
    public float SettingFloat;
    public GameSettings (string name,bool settingbool,int settingint = 0,float settingfloat = 0)
    {
        this.SettingName = name;
        this.SettingBool = settingbool;
        this.SettingInt = settingint;
        this.SettingFloat = settingfloat;
    }
}
