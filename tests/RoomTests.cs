/*
 * Checks rooms in the running game: the item's pedestal and float, enemies that wake on entry and
 * keep the room shut, doors that move hero, camera and canvas, and a layout that survives blocked
 * exits.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoomTests
{
    [Fact]
    public void ItemFloatsOnThePedestalOfItsTier()
    {
        var play = new Play("Archer");
        SalaItem room = Play.Room<SalaItem>();
        TriggerEvent item = Object.FindObjectsOfType<TriggerEvent>().Single();
        GameObject pedestal = Object.FindObjectsOfType<SpriteRenderer>().Single(r => r.gameObject.name.StartsWith("Pedestal")).gameObject;
        // Instantiated copies carry the (Clone) suffix after the prefab's name.
        Assert.Equal("Pedestal_" + ((Item)item.reward).tier + "(Clone)", pedestal.name);
        Assert.Equal(room.transform.position + new Vector3(0f, -0.7f, 0f), pedestal.transform.position);
        // Each frame command's output is joined with the item's height and parsed, which works
        // only while that output is empty.
        var heights = Enumerable.Range(0, 40).Select(_ => play.Run("frames 1") + item.transform.position.y).Select(float.Parse).ToList();
        Assert.InRange(heights.Max() - heights.Min(), 0.1f, 0.2f);
        Assert.InRange(heights.Max(), room.transform.position.y, room.transform.position.y + 0.1f);
    }

    [Fact]
    public void EnemiesAppearOnEntryAndTheRoomStaysClosedUntilTheLastDies()
    {
        var play = new Play("Archer");
        var (_, room) = Play.Enemy<Enemy>();
        Assert.Contains("open, enemies 2", play.Run("status"));
        Assert.All(room.instances, e => Assert.False(e.activeSelf));
        Play.Place(room, 0f, 3f);
        play.Run("frames 2");
        // This hit lands two frames after entry and has no effect: 38 frames later both enemies
        // are up at 20 health.
        room.instances[0].GetComponent<Enemy>().TakeDamage(100, false);
        play.Run("frames 38");
        Assert.All(room.instances, e => Assert.True(e.activeSelf && e.GetComponent<Enemy>().health == 20));
        Assert.True(room.transform.Find("WallsClose").gameObject.activeSelf);

        Direction exit = room.GetComponent<SalaBase>().puerta2;
        Vector2 side = Dungeon.Side(exit);
        Play.Place(room, side.x * 5f, side.y * 2f);
        Vector3 camera = Camera.main.transform.position;
        // Keys are picked by the Direction's number, so its values 0 to 3 pair with W, S, A and D;
        // two seconds of walking into the shut exit must leave the camera where it was.
        play.Run("hold " + new[] { "W", "S", "A", "D" }[(int)exit] + " 100");
        Assert.Equal(camera, Camera.main.transform.position);

        room.instances[0].GetComponent<Enemy>().TakeDamage(100, false);
        play.Run("frames 30");
        Assert.Single(room.instances);
        Assert.True(room.transform.Find("WallsClose").gameObject.activeSelf);
        room.instances[0].GetComponent<Enemy>().TakeDamage(100, false);
        play.Run("frames 30");
        Assert.Empty(room.instances);
        Assert.False(room.transform.Find("WallsClose").gameObject.activeSelf);
    }

    [Fact]
    public void DoorMovesHeroAndCameraAndTheCanvasFollows()
    {
        var play = new Play("Archer");
        play.Run("hold S 60");
        string status = play.Run("status");
        Assert.Contains("hero in room: 1", status);
        Assert.Contains("camera: (0.00, -20.00, -10.00), canvas: (0.00, -20.00, -15.00)", status);
        // Rooms lie 20 apart, so the second room is centred at y = -20 and the hero ends up 1 to
        // 2.5 units above that.
        Assert.InRange(Play.Hero.transform.position.y, -19f, -17.5f);
    }

    [Fact]
    public async Task DungeonIsStillLaidWhenEveryExitOfTheFirstRoomIsTaken()
    {
        var play = new Play();
        play.Run("click Jugar", "frames 55", "click Archer");
        while (SceneManager.GetActiveScene().name != "Game")
        {
            play.Run("frames 1");
        }
        foreach (Vector2 cell in new[] { new Vector2(0f, -40f), new Vector2(-20f, -20f), new Vector2(20f, -20f) })
        {
            // With seed 1 the second room is at (0, -20); these boxes fill its three other
            // neighbours.
            Build.Box(Build.Child(new GameObject("Taken"), "Cell", cell.x, cell.y), 1f, 1f, false);
        }
        Task start = Task.Run(() => play.Run("frames 1"));
        // The next frame must finish within 10 seconds; if the delay wins, Assert.Same fails.
        Assert.Same(start, await Task.WhenAny(start, Task.Delay(10000)));
        Assert.Equal(8, Play.Rooms.Length);
    }
}
