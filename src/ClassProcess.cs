/*
 * Groups a class session's list of SingleProcess steps with its ClassTarget and ClassCatogery,
 * storing the given references without checks.
 */
using System.Collections.Generic;
using UnityEngine;
//类中的流程
public class ClassProcess
{
    public List<SingleProcess> AllProcess;
    public ClassTarget ClassTarget;
    public ClassCatogery classCatogery;
    public ClassProcess(List<SingleProcess> processes, ClassTarget ClassTarget,ClassCatogery classCatogery)
    {
        AllProcess = processes;
        this.ClassTarget = ClassTarget;
        this.classCatogery = classCatogery;
    }
  
}
