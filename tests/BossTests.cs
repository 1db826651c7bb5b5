/*
 * Plays the boss fight through Play: arrows fired down at the boss drain its 50 health while the
 * fill bar follows, the win panel then stops time, and a second test checks the boss leaps toward
 * a hero standing to one side.
 */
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
        play.Run("frames 2");
        Boss boss = Object.FindObjectsOfType<Boss>().Single();
        boss.TakeDamage(10);
        // The 10 damage dealt two frames after entry leaves no mark: sixty frames in, the boss is
        // at 50 with a full bar.
        play.Run("frames 58");
        Assert.Equal(50, boss.health);
        Image bar = GameObject.Find("BossBarFill").GetComponent<Image>();
        Assert.Equal(1f, bar.fillAmount);
        Assert.Contains("music: BossMusic", play.Run("status"));
        for (int shots = 0; shots < 20 && boss.health > 0; shots++)
        {
            Play.Place(boss, 0f, 3f);
            play.Run("press DownArrow", "frames 30");
            // The fill is health over 50, clamped to 0..1, so at 35 health it reads 0.7.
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
}
