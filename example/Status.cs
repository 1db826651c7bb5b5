using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The status command: what a player would see of each job's result.
/// </summary>
public static class Status
{
    public static void Print(TextWriter output)
    {
        string scene = SceneManager.GetActiveScene().name;
        output.WriteLine("scene: " + scene);
        SoundManager sound = Object.FindObjectsOfType<SoundManager>().FirstOrDefault();
        if (sound != null)
        {
            Music(output, sound.audioSource, sound.soundButton);
        }
        Character hero = Character.Instance;
        if (scene != "Game" || !hero)
        {
            return;
        }
        output.WriteLine($"hero: {hero.gameObject.name} at {hero.transform.position}");
        output.WriteLine("stats: " + string.Join(" ", hero.stats.Select(s => $"{s.Key}={s.Value}")));
        output.WriteLine("resources: " + string.Join(" ", hero.resources.Select(s => $"{s.Key}={s.Value}")));
        output.WriteLine("regen: " + string.Join(" ", hero.regen.Select(s => $"{s.Key}={s.Value}")));
        output.WriteLine("inventory: " + string.Join(", ", hero.inventory.Select(i => i.rewardName)));
        Transform hearts = GameObject.Find("Corazones").transform;
        int full = Enumerable.Range(0, hearts.childCount).Count(i => hearts.GetChild(i).GetComponent<Image>().sprite.name == "CorazonLleno");
        output.WriteLine($"hearts: {full}/{hearts.childCount}");
        Transform bar = GameObject.Find("Bar").transform;
        output.WriteLine("bars: " + string.Join(" ", new[] { "BarBackground", "ManaFill", "FireFill" }.Select(n => bar.Find(n).GetComponent<Image>())
            .Select(i => i.gameObject.activeSelf ? $"{i.gameObject.name}={i.fillAmount:0.00}" : $"{i.gameObject.name}=hidden")));

        var rooms = Object.FindObjectsOfType<Sala>();
        for (int i = 0; i < rooms.Length; i++)
        {
            Vector3 cell = rooms[i].transform.position / 20f;
            string doors = string.Join("-", rooms[i].GetComponentsInChildren<Door>().Select(d => d.teletransportDirection));
            RoomManager manager = rooms[i].GetComponent<RoomManager>();
            string state = manager == null ? "" : $" {(rooms[i].transform.Find("WallsClose").gameObject.activeSelf ? "closed" : "open")}, enemies {manager.instances.Count}";
            output.WriteLine($"room {i}: {Kind(rooms[i])} cell ({cell.x:0}, {cell.y:0}) doors {doors}{state}");
        }
        Vector3 heroAt = hero.transform.position;
        output.WriteLine("hero in room: " + System.Array.FindIndex(rooms, r => Mathf.Abs(r.transform.position.x - heroAt.x) < 10 && Mathf.Abs(r.transform.position.y - heroAt.y) < 10));
        foreach (TriggerEvent item in Object.FindObjectsOfType<TriggerEvent>())
        {
            output.WriteLine($"item: {item.reward.rewardName} ({(item.reward as Item).tier}) at {item.transform.position}");
        }
        foreach (SpriteRenderer pedestal in Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.gameObject.name.StartsWith("Pedestal")))
        {
            output.WriteLine($"pedestal: {pedestal.gameObject.name} at {pedestal.transform.position}");
        }
        Boss boss = Object.FindObjectsOfType<Boss>().FirstOrDefault();
        Image bossBar = GameObject.Find("BossBarFill")?.GetComponent<Image>();
        output.WriteLine(boss == null ? "boss: none" : $"boss: health {boss.health}, bar {(bossBar ? bossBar.fillAmount.ToString("0.00") : "hidden")}");
        GameManager game = Object.FindObjectsOfType<GameManager>().First();
        output.WriteLine($"panels: win {(game.panelWin.activeSelf ? "shown" : "hidden")}, lose {(game.panelLose.activeSelf ? "shown" : "hidden")}");
        Music(output, game.audioSource, game.soundButton);
        output.WriteLine($"camera: {Camera.main.transform.position}, canvas: {GameObject.Find("Canvas").transform.position}");
        output.WriteLine("timeScale: " + Time.timeScale);
    }

    private static string Kind(Sala room)
    {
        return room switch
        {
            SalaBoss => "Boss",
            SalaItem => "Item",
            SalaFuente => "Fountain",
            SalaBase => "Normal",
            _ => "Start",
        };
    }

    private static void Music(TextWriter output, AudioSource music, GameObject button)
    {
        string playing = music.isPlaying ? music.clip.name : "nothing";
        output.WriteLine($"music: {playing}, mute {(music.mute ? "on" : "off")}, button \"{button.GetComponentInChildren<TextMeshProUGUI>().text}\"");
    }
}
