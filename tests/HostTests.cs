/*
 * Drives the host from its menu: the fade into hero selection, quitting, each hero alone in play,
 * and the layout of eight rooms for ten seeds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests
{
    [Fact]
    public void MenuFadesToSelectionAndSalirQuits()
    {
        var play = new Play();
        Assert.Contains("scene: Menu", play.Run("status"));
        // 48 frames are 0.96 s and the scene has not changed; at 50 frames, one second, selection
        // is loaded.
        play.Run("click Jugar", "frames 48");
        Assert.Contains("scene: Menu", play.Run("status"));
        play.Run("frames 2");
        Assert.Contains("scene: CharacterSelection", play.Run("status"));

        play = new Play();
        play.Run("click Salir");
        Assert.True(play.Host.HasQuit);
    }

    [Fact]
    public void EachHeroIsActiveAloneAndPlayable()
    {
        foreach (string name in new[] { "Archer", "Dragon", "Wizard" })
        {
            var play = new Play(name);
            GameObject[] heroes = GameObject.FindGameObjectsWithTag("Player");
            Assert.Equal(new[] { name }, heroes.Select(h => h.name));
            Assert.Equal(heroes[0], Play.Hero.gameObject);
            play.Run("hold D 10");
            Assert.True(Play.Hero.transform.position.x > 0.5f);
        }
    }

    [Fact]
    public void DungeonIsAChainOfEightRoomsWithMatchingDoors()
    {
        for (int seed = 1; seed <= 10; seed++)
        {
            new Play("Archer", seed);
            Sala[] rooms = Play.Rooms;
            Assert.Equal(new[] { "Sala", "SalaBase", "SalaBase", "SalaItem", "SalaBase", "SalaBase", "SalaFuente", "SalaBoss" },
                rooms.Select(r => r.GetType().Name));
            Assert.Equal(8, rooms.Select(r => r.transform.position).Distinct().Count());
            for (int i = 1; i < rooms.Length; i++)
            {
                // Dividing by 20, the room spacing, turns a step to a neighbour into a unit
                // vector, e.g. (0, -20) into (0, -1).
                Vector3 step = (rooms[i].transform.position - rooms[i - 1].transform.position) / 20f;
                Assert.Equal(1f, step.magnitude, 3);
                // The earlier room needs a door facing the step, the later one a door facing back.
                Assert.Contains(Facing(step), rooms[i - 1].GetComponentsInChildren<Door>().Select(d => d.teletransportDirection));
                Assert.Contains(Facing(step * -1f), rooms[i].GetComponentsInChildren<Door>().Select(d => d.teletransportDirection));
            }
        }
    }

    private static Direction Facing(Vector3 step)
    {
        // Maps a unit step to a direction: y above 0.5 is Arriba, below -0.5 is Abajo, otherwise
        // the sign of x picks the side; (0, -1) gives Abajo.
        return step.y > 0.5f ? Direction.Arriba : step.y < -0.5f ? Direction.Abajo : step.x < 0 ? Direction.Izquierda : Direction.Derecha;
    }
}
