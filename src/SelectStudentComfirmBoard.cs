/*
 * Fills in a confirmation board's title, description, tip and total action cost. It can also show
 * a box with a consumed good whose count starts at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectStudentComfirmBoard : MonoBehaviour
{
    public Text Title;
    public Text Explant;

    public Text ShowTotalActionConsum;


    public GameObject GoodConsumBox;

    public ShowGood showGood;

    public Text CurrentSeletStudentNum;

    public Text TipsText;

    public void SetSelectStudentComfirmBoard(string title, string Descript, string actionConsum,string TipsText)
    {
        this.Title.text = title;
        Explant.text = Descript;
        this.TipsText.text = TipsText;
        this.ShowTotalActionConsum.text = actionConsum;
    }

    public void ShowGoodConsumBox(Inventory inventory)
    {

        GoodConsumBox.SetActive(true);
        showGood.SetShowGood(inventory);
        CurrentSeletStudentNum.text = (0).ToString();
    }

    public void SetGoodConsumNum(int num)
    {
        // The count is shown negated, so 3 appears as "-3".
        CurrentSeletStudentNum.text = "-"+num.ToString();
    }




}
