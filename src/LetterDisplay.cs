/*
 * Serializable letter data plus the component that shows it. Letter holds the writer, salutation,
 * body, reward and an optional Reply, and MainLetter adds story ordering and a trigger condition.
 * Reply is a text before and after a set of ReplyOptions, and each option carries the letter it
 * generates. LetterDisplay stores the letter it was last given, passes it to the receive and
 * return views, fades its buttons, and turns a chosen option into a reply letter through
 * DialogeManeger.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ReplyOption
{
    /// <summary>
    /// The option's label in the reply list.
    /// </summary>
    public string OptionName;
    /// <summary>
    /// Text passed to the return view once this option is chosen.
    /// </summary>
    public string Content;
    /// <summary>
    /// Handed to DialogeManeger.GenerateReplyLetter when this option is picked.
    /// </summary>
    public Letter letter;

    public ReplyOption(string OptionName, string Content, Letter letter)
    {
        this.OptionName = OptionName;
        this.Content = Content;
        this.letter = letter;
    }
}


[System.Serializable]
public class Reply
{
    public string ContentAhead; //选择前面会出现的内容
    public List<ReplyOption> ReplyOptions;
    /// <summary>
    /// Text that follows the chosen option.
    /// </summary>
    public string ContentBehind;
    public Reply(string ContentAhead, List<ReplyOption> OptionsList, string ContentBehind)
    {
        this.ContentAhead = ContentAhead;
        this.ReplyOptions = OptionsList;
        this.ContentBehind = ContentBehind;
    }


}

[System.Serializable]
public class MainLetter:Letter
{
    public LetterType letterType;
    public string letterName; //这是主线信件的剧情名称
    public int Order; //这个字段可以决定出现的顺序,
    public string Condition; //这个字段表示触发的条件，现在只分为两种条件：GlobalTime：分钟 即游戏时间打到(所有主线信件的)）某个时间点出现信件
                             //GlobalString：字符串     触发某件事，比如钓鱼之后的信

    public MainLetter(string Writer, string Call, Reply reply, string content, string Reward, bool isReply, LetterType letterType, string letterName, int order, string Condition):base(Writer,Call,reply,content,Reward,isReply)
    {
        this.letterType = letterType;
        this.letterName = letterName;
        Order = order;
        this.Condition = Condition;
    }


}

[System.Serializable]
public class Letter
{
    public string Writer; //信件的写信人
    public string Call; //对信件接收者的称谓
    public Reply reply; //选项
    public string Content; //信件正文
    public string Reward; //奖励
    public bool IsReply; //用于反馈信件时向冷宫种植者展示曾经玩家做的选择

    public Letter(string Writer, string Call, Reply reply, string content, string Reward, bool isReply)
    {
        this.Writer = Writer;
        this.Call = Call;
        this.reply = reply;
        Content = content;
        this.Reward = Reward;
        this.IsReply = isReply;
    }

}




//这个类实际上就相当于是一个显示器，信件的显示只相当于显示文字而已
public class LetterDisplay : MonoBehaviour
{

    /// <summary>
    /// Set by ShowReciveLetter; ShowReturnLetter reuses it, so a letter must be received before it
    /// is answered.
    /// </summary>
    public Letter ThisLetter;

    public ReciveLetterDisplay reciveLetterDisplay;
    public ReturnLetterDisplay returnLetterDispaly;
    public UIAnimation ReturnBtn;
    public UIAnimation SendBtn;
    public UIAnimation CloseBtn;

    //回复信件的文本
    public ReplyOptions replyOptions;






    /// <summary>
    /// 访问某个信件，强制打开信件界面
    /// </summary>
    /// <param name="letter"></param>
    public void ShowReciveLetter(Letter letter)
    {
        ThisLetter = letter;
        gameObject.SetActive(true);
        reciveLetterDisplay.ShowReciveLetter(letter);
    }

    /// <summary>
    /// Fades out the return button before opening the return view of the stored letter.
    /// </summary>
    public void ShowReturnLetter()
    {
        SoundManager.Instance.PlayComfirmSound();
        StartCoroutine(ReturnBtn.FadeOut(0.3f));
        gameObject.SetActive(true);
        returnLetterDispaly.ShowReturnLetter(ThisLetter);
    }

    public void ShowReturnLetterBtn()
    {
        StartCoroutine(ReturnBtn.FadeIn(0.3f));
    }

    public void ShowCloseLetterBtn()
    {
        StartCoroutine(CloseBtn.FadeIn(0.3f));
    }

    public void ShowSendLetterComfirmBtn()
    {
        StartCoroutine( SendBtn.FadeIn(0.3f));
    }

    public void ShowReplyOptions(Reply reply)
    {
        SoundManager.Instance.PlaySound("出现声", 1f);
        StartCoroutine(replyOptions.GetComponent<UIAnimation>().MoveInFixDistance(MoveInDerection.从右,0.3f, 150f));
        replyOptions.SetReplyOptions(reply.ReplyOptions);
    }

    /// <summary>
    /// Generates the reply letter, disables and fades out every option, then continues the return
    /// view with the chosen option's Content.
    /// </summary>
    public void SelectReplyOption(ReplyOption replyOption)
    {
        DialogeManeger.Instance.GenerateReplyLetter(replyOption.letter);

        replyOptions.NagtiveAllBtn();
        StartCoroutine(replyOptions.GetComponent<UIAnimation>().FadeOut(0.3f));

        returnLetterDispaly.ShowTheRestOption( replyOption.Content );

    }




}
