using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the game through the host as a user types it, and finds what the scene holds.
/// </summary>
public class Play
{
    public readonly Host Host;

    public Play(string hero = null, int seed = 1)
    {
        Host = new Host(seed);
        if (hero != null)
        {
            Run("click Jugar", "frames 55", "click " + hero, "frames 55");
        }
    }

    public static Character Hero => Character.Instance;

    public string Run(params string[] commands)
    {
        var output = new StringWriter();
        foreach (string command in commands)
        {
            Host.Execute(command, output);
        }
        return output.ToString();
    }

    public static Sala[] Rooms => Object.FindObjectsOfType<Sala>();

    public static T Room<T>() where T : Sala => Rooms.OfType<T>().First(r => r.GetType() == typeof(T));

    /// <summary>Puts the hero at a point of a room, as if it had walked there.</summary>
    public static void Place(Component room, float x, float y)
    {
        Hero.transform.position = room.transform.position + new Vector3(x, y, 0f);
    }

    /// <summary>The first spawned enemy of that kind, and the room that holds it.</summary>
    public static (T enemy, RoomManager room) Enemy<T>() where T : Component
    {
        RoomManager room = Object.FindObjectsOfType<RoomManager>().First(r => r.instances.Any(i => i.GetComponent<T>() != null));
        return (room.instances.Select(i => i.GetComponent<T>()).First(e => e != null), room);
    }

    /// <summary>Puts the hero into the room of the first enemy of that kind and waits until it is born.</summary>
    public (T enemy, RoomManager room) Meet<T>() where T : Component
    {
        var found = Enemy<T>();
        Place(found.room, 0f, 3f);
        Run("frames 30");
        return found;
    }
}
