/*
 * Plain descriptive record for a student type, holding its name, category, description, level and
 * effect text, filled after construction.
 */
using Excel;
using Global;
using UnityEngine;

public class StudentType
{
    public string studentTypeName;
    public StudentTypeCategory Category;
    public string StudentTypeDescript;
    public int TypeLevel;
    public string EffectText;
    
    public StudentType()
    {
    }
}
