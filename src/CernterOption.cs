/*
 * Fills a fixed set of option slots from a list of CenterOptionInform and fades the panel in over
 * 0.3 s. The panel is activated and every slot hidden first; then slot i gets the i-th option,
 * numbered from 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class CernterOption : MonoBehaviour
{
    public List<SingleCernterOption> CenterOptionList;

    public void SetCeterOption(List<CenterOptionInform> CenterOptionInformList){
        this.gameObject.SetActive(true);
        foreach(SingleCernterOption single in CenterOptionList){
            single.gameObject.SetActive(false);
        }
        // With 3 options and 4 slots, slots 0 to 2 show numbers 1 to 3 and slot 3 stays hidden.
        // With more options than slots, no slot is filled, a message is logged, and the empty
        // panel still fades in.
        if(CenterOptionInformList.Count <= CenterOptionList.Count){
            int i = 0;
            foreach(CenterOptionInform centerOptionInform in CenterOptionInformList){
                CenterOptionList[i].gameObject.SetActive(true);
                CenterOptionList[i].SetSingleCernterOption(i+1,centerOptionInform.content,centerOptionInform.ActionConsum,centerOptionInform.MoneyConsum,centerOptionInform.action);
                i++;
            }
        }
        else{
            Debug.Log("SomethingWrong");
        }
        StartCoroutine(this.GetComponent<UIAnimation>().FadeIn(0.3f));
    }
}
