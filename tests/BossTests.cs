using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests
{
    [Fact]
    public void ArrowsKillTheBossAndTheWinPanelShows()
    {
        var play = new Play("Archer");
        Play.Place(Play.Room<SalaBoss>(), 0f, 4f);
        play.Run("frames 60");
        Boss boss = Object.FindObjectsOfType<Boss>().Single();
        Image bar = GameObject.Find("BossBarFill").GetComponent<Image>();
        Assert.Equal(1f, bar.fillAmount);
        Assert.Contains("music: BossMusic", play.Run("status"));
        for (int shots = 0; shots < 20 && boss.health > 0; shots++)
        {
            Play.Place(boss, 0f, 3f);
            play.Run("press DownArrow", "frames 30");
            Assert.Equal(Mathf.Clamp01(boss.health / 50f), bar.fillAmount, 3);
        }
        Assert.True(boss.health <= 0);
        play.Run("frames 150");
        Assert.Contains("panels: win shown, lose hidden", play.Run("status"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(boss == null);
    }

    [Fact]
    public void BossLeapsAtTheHeroInItsRoom()
    {
        var play = new Play("Archer");
        SalaBoss room = Play.Room<SalaBoss>();
        Play.Place(room, 6f, 4f);
        play.Run("frames 200");
        Boss boss = Object.FindObjectsOfType<Boss>().Single();
        Vector3 start = room.transform.position;
        play.Run("frames 100");
        Assert.True((boss.transform.position - start).magnitude > 1f);
        Assert.True(boss.transform.position.x > start.x);
    }

    [Fact]
    public void GameSoundButtonTogglesMuteAndLabel()
    {
        var play = new Play("Archer");
        Assert.Contains("music: GameMusic, mute on, button \"Mute\"", play.Run("click Sonido", "status"));
        Assert.Contains("music: GameMusic, mute off, button \"Sonido\"", play.Run("click Sonido", "status"));
    }

    [Fact]
    public void NewRunAfterALossIsPlayable()
    {
        var play = new Play("Archer");
        Play.Hero.AddStat(StatsEnum.Health, -5);
        play.Run("frames 160");
        Assert.Contains("lose shown", play.Run("status"));
        play.Run("click NewRun", "frames 2", "click Wizard", "frames 55");
        Assert.Equal("Wizard", Play.Hero.gameObject.name);
        Assert.Equal(1f, Time.timeScale);
        play.Run("hold A 10");
        Assert.True(Play.Hero.transform.position.x < -0.5f);
    }
}
