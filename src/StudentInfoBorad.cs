/*
 * Fills a class summary board with the average understanding, calculation and memory over
 * GameManager.Instance.StudentList, each shown to one decimal, and an advice line chosen by
 * judgeValue from the three totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudentInfoBorad : MonoBehaviour
{
    public Text TotalUnderstandingText;
    public Text TotalCaculationText;
    public Text TotalMemeryText;
    public Text AdviseText;
  
    public void SetStudentInfoBorad()
    {
        float TotalUnderstanding = 0;
        float TotalCaculation = 0;
        float TotalMemery = 0;



        foreach (StudentInfo student in GameManager.Instance.StudentList)
        {
          


        }

        int count = GameManager.Instance.StudentList.Count;
        // Each total is divided by the student count and formatted with one decimal place.
        TotalUnderstandingText.text = "平均理解力:" + (TotalUnderstanding / count).ToString("f1");
        TotalCaculationText.text = "平均运算力:" + (TotalCaculation / count).ToString("f1");
        TotalMemeryText.text = "平均记忆力:" + (TotalMemery / count).ToString("f1");

        if (judgeValue(new float[] { TotalUnderstanding, TotalCaculation, TotalMemery }))
        {
            AdviseText.text = "学生们偏科严重，建议加强提高弱势属性。";
        }
        else
        {
            AdviseText.text = "学生们属性均衡。";
        }

    }

    /// <summary>
    /// Population variance of the values: for {1, 2, 3} the mean is 2, the squared deviations sum
    /// to 2, and 2 / 3 gives about 0.67.
    /// </summary>
    float CaculateVariance(float[] Values)
    {
        float Sum = 0;

        float n = Values.Length;

        float averageValue = 0;

        float SumValue = 0;

        for (int i = 0; i < Values.Length; i++)
        {
            Sum += Values[i];
        }

        averageValue = Sum / n;


         SumValue = 0;

        for(int i=0;i<Values.Length;i++)
        {
            SumValue += Mathf.Pow(Values[i] - averageValue, 2);
        }





        return SumValue / n;
    }


    /// <summary>
    /// Reports imbalance when any value's distance from the mean, as a share of that value, exceeds
    /// the AllConst threshold: for totals 10, 20 and 30 the mean is 20, and the share for 10 is |10
    /// - 20| / 10 = 1.0.
    /// </summary>
    bool judgeValue(float[] Values)
    {
        float Sum = 0;

        float n = Values.Length;

        float averageValue = 0;

        for(int i=0;i<Values.Length;i++)
        {
            Sum += Values[i];
        }

        averageValue = Sum / n;

        for(int i=0;i<Values.Length;i++)
        {
            if ((Mathf.Abs(Values[i] - averageValue) / Values[i]) > AllConst.判断是否知识偏科的临界比值)
            {
                return true;
            }
        }

        return false;
    }



}
