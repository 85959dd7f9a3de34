using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void OpeningLocksBehindActivationThenNewGameReachesGameScene()
    {
        using (var locked = new Play(unlocked: false))
        {
            Assert.Contains("[Content] 系统异常", locked.Output);
            Assert.Equal("00-Title", Engine.CurrentScene);
            Assert.NotNull(Object.FindObjectOfType<UnlockPanel>());
        }
        using (var play = new Play())
        {
            play.Do("call LoadGamePanel.NewGame");
            Assert.Equal("01-GameScene", Engine.CurrentScene);
            Assert.Equal(6, GameManager.Instance.StudentList.Count);
        }
    }
}
