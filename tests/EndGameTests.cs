/*
 * Runs a hero to zero health and checks the lose panel, the frozen time, quitting, and starting a
 * new run from that state.
 */
using UnityEngine;
using Xunit;

public class EndGameTests
{
    [Fact]
    public void LossShowsItsPanelAfterThreeSecondsFreezesTimeAndExitQuits()
    {
        var play = new Play("Archer");
        Play.Hero.AddStat(StatsEnum.Health, -5);
        // 149 frames are 2.98 s, just short of the three-second delay; two more frames pass it.
        play.Run("frames 149");
        Assert.Contains("panels: win hidden, lose hidden", play.Run("status"));
        play.Run("frames 2");
        Assert.Contains("panels: win hidden, lose shown", play.Run("status"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Play.Hero.GetComponent<Movement>().enabled);
        play.Run("click ExitGame");
        Assert.True(play.Host.HasQuit);
    }


    [Fact]
    public void NewRunAfterALossIsPlayable()
    {
        var play = new Play("Archer");
        Play.Hero.AddStat(StatsEnum.Health, -5);
        play.Run("frames 160");
        Assert.Contains("lose shown", play.Run("status"));
        // NewRun leads back to hero selection, where the Wizard is picked.
        play.Run("click NewRun", "frames 2", "click Wizard", "frames 55");
        Assert.Equal("Wizard", Play.Hero.gameObject.name);
        Assert.Equal(1f, Time.timeScale);
        play.Run("hold A 10");
        Assert.True(Play.Hero.transform.position.x < -0.5f);
    }
}
