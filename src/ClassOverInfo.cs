/*
 * Value struct that carries one student's gains from a review class. DoSetReviewOverPanel passes
 * each one to SetThisAfterReviewOver to fill a result slot.
 */
using UnityEngine;
public struct ClassOverInfo
{
    public StudentInfo studentInfo;
    public int KnowlegeGain;
    public int HappinessGain;
    public int FavoriteGain;
    public float ExamSkillGain;

    /// <summary>
    /// The parameter names match the fields, so those assignments need this.
    /// </summary>
    public ClassOverInfo(StudentInfo student,int knowlegeGain,int HappinessGain,int FavoriteGain,float ExamSkillGain)
    {
        studentInfo = student;
        KnowlegeGain = knowlegeGain;
        this.HappinessGain = HappinessGain;
        this.FavoriteGain = FavoriteGain;
        this.ExamSkillGain = ExamSkillGain;
    }
}
