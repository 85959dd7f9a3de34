/*
 * Keeps a static Instance, set by the first ClassAchivementSystem to Awake, and holds a list of
 * ClassAchivment entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClassAchivment
{

}

public class ClassAchivementSystem : MonoBehaviour
{
    public static ClassAchivementSystem Instance;

    [HideInInspector]
    public List<ClassAchivment> AchivmentList = new List<ClassAchivment>();
    private void Awake()
    {
        if(Instance==null)
        {
            Instance = this;
        }
    }

    public void NewClassBeggin()
    {

    }
}
