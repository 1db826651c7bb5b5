/*
 * Drives each hero's controls through Play and checks walking and facing, arrow timing and
 * lifetime, the mana-paid spread, critical hits with their floating numbers, and damage stacks.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

public class HeroTests
{
    [Fact]
    public void WalksAtItsSpeedDiagonalsNormalizedAndFacesTheLastMove()
    {
        var play = new Play("Archer");
        // 50 frames of 0.02 s are one second, so x of 5 means a speed of 5 units a second.
        play.Run("hold D 50", "frames 1");
        Assert.Equal(5f, Play.Hero.transform.position.x, 2);
        Animator animator = Play.Hero.GetComponent<Animator>();
        Assert.Equal((1f, 0f), (animator.GetFloat("IdleX"), animator.GetFloat("IdleY")));

        Vector3 start = Play.Hero.transform.position;
        play.Run("hold W+A 50", "frames 1");
        Vector3 moved = Play.Hero.transform.position - start;
        // The diagonal also covers 5, not 5 times the square root of 2, so the input is normalized
        // before speed is applied.
        Assert.Equal(5f, moved.magnitude, 2);
        Assert.Equal(-moved.x, moved.y, 2);
        Assert.Equal(0f, animator.GetFloat("IdleX"));
        Assert.False(animator.GetBool("IsIdle"));
        play.Run("frames 100");
        Assert.True(animator.GetBool("IsIdle"));
        // The idle facing keeps the last diagonal, (-1, 1) normalized, so IdleX is about -0.707.
        Assert.Equal(-0.707f, animator.GetFloat("IdleX"), 2);
    }

    [Fact]
    public void ArrowWaitsItsDelayThenFliesAndIsGoneAfterThreeSecondsWhileTheHeroIsHeld()
    {
        var play = new Play("Archer");
        play.Run("press RightArrow");
        Projectile arrow = Object.FindObjectsOfType<Projectile>().Single();
        Vector3 spawn = arrow.transform.position;
        // The hero stands at the origin, so the arrow spawns half a unit to its right.
        Assert.Equal(new Vector3(0.5f, 0f, 0f), spawn);
        play.Run("hold D 9");
        Assert.Equal(spawn, arrow.transform.position);
        Assert.False(arrow.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0f, Play.Hero.transform.position.x);
        play.Run("frames 10");
        Assert.True(arrow.transform.position.x > spawn.x);
        Assert.True(arrow.GetComponent<SpriteRenderer>().enabled);
        // 9, 10 and 131 frames after the shot make 150, three seconds; one more frame and the
        // arrow is gone.
        play.Run("frames 131");
        Assert.True(arrow);
        play.Run("frames 1");
        Assert.False(arrow);
    }

    [Fact]
    public void SpreadShotsArePaidAndRefusedWhenShort()
    {
        var play = new Play("Wizard");
        Character hero = Play.Hero;
        hero.AddRegen(RegenEnum.Mana, -10);
        hero.SetResource(ResourcesEnum.Mana, 12);
        play.Run("press UpArrow");
        Projectile[] shots = Object.FindObjectsOfType<Projectile>();
        Assert.Equal(new[] { -0.4f, 0f, 0.4f }, shots.Select(s => (float)System.Math.Round(s.transform.position.x, 2)).OrderBy(x => x));
        play.Run("frames 1");
        Assert.Equal(2, Object.FindObjectsOfType<Projectile>().Length);
        // The spread costs 10: 12 mana drops to 2, too little for another.
        Assert.Equal(2, hero.resources[ResourcesEnum.Mana]);
    }

    /// <summary>Shoots down at a spawned enemy from just above it.</summary>
    private static void ShootAt(Play play, Enemy enemy)
    {
        // With the hero 2 units above the enemy, the downward shot reaches it within the 30
        // frames.
        Play.Place(enemy, 0f, 2f);
        play.Run("press DownArrow", "frames 30");
    }

    [Fact]
    public void HitsDealDamageAndCriticalsRoundUpWithTheirFloatingNumber()
    {
        var play = new Play("Archer");
        var (enemy, _) = play.Meet<Enemy>();
        Play.Hero.SetStat(StatsEnum.CriticalChance, 0);
        ShootAt(play, enemy);
        Assert.Equal(10, enemy.health);
        TextMeshPro number = Object.FindObjectsOfType<TextMeshPro>().Single();
        Assert.Equal(("10", FontStyles.Normal), (number.text, number.fontStyle));
        float rise = number.transform.position.y;
        play.Run("frames 30");
        Assert.True(number.transform.position.y > rise && number.color.a < 1f);

        // A chance of 101 makes the hit critical; 7 damage then deals 11, rounded up, taking
        // health from 10 to -1.
        Play.Hero.SetStat(StatsEnum.CriticalChance, 101);
        Play.Hero.SetStat(StatsEnum.Damage, 7);
        ShootAt(play, enemy);
        Assert.Equal(-1, enemy.health);
        number = Object.FindObjectsOfType<TextMeshPro>().Single(t => t.text == "11");
        Assert.Equal(FontStyles.Bold, number.fontStyle);
        play.Run("frames 50");
        Assert.False(number);
    }

    [Fact]
    public void IncrementalHitsStackDamageUpToTheMaxAndAMissResetsIt()
    {
        // The stack count is a static field that outlives earlier tests, so it is set to 0 first.
        typeof(IncrementalProjectile).GetField("currentStacks", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        var play = new Play("Dragon");
        var (enemy, _) = play.Meet<Enemy>();
        enemy.health = 1000;
        for (int hit = 1; hit <= 7; hit++)
        {
            Play.Hero.AddResource(ResourcesEnum.Fire, 100);
            ShootAt(play, enemy);
            // Damage is the base 8 plus one per stacked hit, capped at 5: hit 3 gives 11, hits 5
            // to 7 give 13.
            Assert.Equal(8 + System.Math.Min(hit, 5), Play.Hero.stats[StatsEnum.Damage]);
        }
        Play.Hero.AddResource(ResourcesEnum.Fire, 100);
        // A shot to the left misses the enemy below and, 160 frames later, damage is back to 8.
        play.Run("press LeftArrow", "frames 160");
        Assert.Equal(8, Play.Hero.stats[StatsEnum.Damage]);
    }
}
