/*
 * Checks the clamping of the hero's stats and resources and the per-second regeneration of
 * resources.
 */
using UnityEngine;
using Xunit;

public class CharacterTests
{
    [Fact]
    public void HealthIsCappedAtMaxAndZeroKills()
    {
        new Play("Archer");
        Character hero = Play.Hero;
        hero.AddStat(StatsEnum.Health, 10);
        Assert.Equal(5, hero.stats[StatsEnum.Health]);
        // Health floors at 0 rather than going to -2, and reaching zero stops movement and sets
        // the death flag.
        hero.AddStat(StatsEnum.Health, -7);
        Assert.Equal(0, hero.stats[StatsEnum.Health]);
        Assert.False(hero.GetComponent<Movement>().enabled);
        Assert.True(hero.GetComponent<Animator>().GetBool("IsDead"));
    }

    [Fact]
    public void ResourcesStayWithinZeroAndMaxAndRegenEachSecond()
    {
        var play = new Play("Dragon");
        Character hero = Play.Hero;
        hero.AddResource(ResourcesEnum.Fire, 50);
        Assert.Equal(100, hero.resources[ResourcesEnum.Fire]);
        hero.AddResource(ResourcesEnum.Fire, -150);
        Assert.Equal(0, hero.resources[ResourcesEnum.Fire]);
        // 50 frames of 0.02 s make one second, which adds the Dragon's 5 fire.
        play.Run("frames 50");
        Assert.Equal(5, hero.resources[ResourcesEnum.Fire]);
        play.Run("frames 50");
        Assert.Equal(10, hero.resources[ResourcesEnum.Fire]);

        // Regen floors at 0, so the next two seconds add nothing.
        hero.AddRegen(RegenEnum.Fire, -20);
        Assert.Equal(0, hero.regen[RegenEnum.Fire]);
        play.Run("frames 100");
        Assert.Equal(10, hero.resources[ResourcesEnum.Fire]);
    }
}
