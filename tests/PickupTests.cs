/*
 * Checks pickups: the item's stat effect and inventory entry, the fountain's heal, and how raising
 * or lowering MaxHealth moves Health.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests
{
    [Fact]
    public void ItemAppliesItsEffectsAndJoinsTheInventory()
    {
        var play = new Play("Archer");
        TriggerEvent item = Object.FindObjectsOfType<TriggerEvent>().Single();
        var effect = (AddStat)item.reward.effects.Single();
        float before = Play.Hero.stats[effect.statToIncrease];
        // Half a unit above the room's centre the hero touches the item.
        Play.Place(Play.Room<SalaItem>(), 0f, 0.5f);
        play.Run("frames 30");
        Assert.Equal(before + effect.valueToIncrease, Play.Hero.stats[effect.statToIncrease]);
        Assert.Equal(new[] { item.reward }, Play.Hero.inventory);
        Assert.False(item);
    }

    [Fact]
    public void FountainHealsWhenTouched()
    {
        var play = new Play("Archer");
        Play.Hero.AddStat(StatsEnum.Health, -3);
        Play.Place(Play.Room<SalaFuente>(), 0f, 1.5f);
        play.Run("hold S 10");
        // Health went from 5 to 2; touching the fountain brings it to 4, and the fountain's
        // trigger is then gone.
        Assert.Equal(4, Play.Hero.stats[StatsEnum.Health]);
        Assert.Empty(Object.FindObjectsOfType<CollisionEvent>());
    }

    [Fact]
    public void MaxHealthRiseHealsAndItsFallCapsHealth()
    {
        new Play("Archer");
        var rise = ScriptableObject.CreateInstance<AddStat>();
        rise.statToIncrease = StatsEnum.MaxHealth;
        rise.valueToIncrease = 2;
        Play.Hero.AddStat(StatsEnum.Health, -1);
        rise.Apply();
        // Raising MaxHealth by 2 raises Health by 2 too: 4 becomes 6, and max 5 becomes 7.
        Assert.Equal((6f, 7f), (Play.Hero.stats[StatsEnum.Health], Play.Hero.stats[StatsEnum.MaxHealth]));

        var fall = ScriptableObject.CreateInstance<AddStat>();
        fall.statToIncrease = StatsEnum.Damage;
        fall.valueToIncrease = 3;
        fall.statToDecrease = StatsEnum.MaxHealth;
        fall.valueToDecrease = 1;
        Play.Hero.AddStat(StatsEnum.Health, 1);
        fall.Apply();
        // Health back at 7 is capped when max drops to 6; the raised stat adds 3 to damage, 10 to
        // 13.
        Assert.Equal((6f, 6f, 13f), (Play.Hero.stats[StatsEnum.Health], Play.Hero.stats[StatsEnum.MaxHealth], Play.Hero.stats[StatsEnum.Damage]));
    }
}
