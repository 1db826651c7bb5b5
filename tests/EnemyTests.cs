/*
 * Checks how each enemy kind closes on the hero and that a touching enemy takes one heart at most
 * once a second.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>How far the enemy comes toward the hero, who stands 4 units off, in that many frames.</summary>
    private static float Approach<T>(Play play, int frames) where T : Enemy
    {
        var (enemy, _) = play.Meet<T>();
        // Meet has already put the hero in the room; this moves it 4 units right of the enemy, so
        // the first distance is 4.
        Play.Place(enemy, 4f, 0f);
        float before = (Play.Hero.transform.position - enemy.transform.position).magnitude;
        play.Run("frames " + frames);
        return before - (Play.Hero.transform.position - enemy.transform.position).magnitude;
    }

    [Fact]
    public void MeleeChasesDasherDashesRangedJumps()
    {
        // 25 frames are half a second.
        Assert.InRange(Approach<MeleeEnemy>(new Play("Archer"), 25), 0.9f, 1f);
        Assert.True(Approach<DasherEnemy>(new Play("Archer"), 200) > 1.5f);
        Assert.True(Approach<RangedEnemy>(new Play("Archer"), 200) > 1.5f);
    }

    [Fact]
    public void TouchCostsHealthAtMostOnceASecond()
    {
        var play = new Play("Archer");
        var (enemy, room) = play.Meet<MeleeEnemy>();
        // Kills the room's other enemy, if there is one, so only this one can touch the hero.
        room.instances.Find(e => e != enemy.gameObject)?.GetComponent<Enemy>().TakeDamage(100, false);
        play.Run("frames 30");
        Play.Place(enemy, 0f, 0.5f);
        play.Run("frames 2");
        Assert.Equal(4, Play.Hero.stats[StatsEnum.Health]);
        play.Run("frames 48");
        Assert.Equal(4, Play.Hero.stats[StatsEnum.Health]);
        play.Run("frames 3");
        Assert.Equal(3, Play.Hero.stats[StatsEnum.Health]);
    }
}
