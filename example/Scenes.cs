using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene builders: what the Menu, CharacterSelection and Game scenes would hold.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<MenuManager>();
        Build.Button(menu.gameObject, "Jugar", menu.Jugar);
        Build.Button(menu.gameObject, "Salir", menu.Salir);
        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.audioSource = Music("MenuMusic");
        sound.soundButton = Build.Button(sound.gameObject, "Sonido", sound.ToggleSound, "Sonido").gameObject;
    }

    public static void CharacterSelection()
    {
        var selection = new GameObject("CharacterSelection").AddComponent<CharacterSelectionManager>();
        Build.Button(selection.gameObject, "Archer", selection.Archer);
        Build.Button(selection.gameObject, "Dragon", selection.Dragon);
        Build.Button(selection.gameObject, "Wizard", selection.Wizard);
    }

    public static void Game()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
        AudioSource music = Music("GameMusic");

        var canvas = new GameObject("Canvas");
        Build.Set(canvas.AddComponent<CanvasManager>(), "mainCamera", camera.GetComponent<Camera>());
        var hearts = canvas.AddComponent<VidaJugador>();
        GameObject heart = Engine.Template("Corazon");
        heart.AddComponent<Image>();
        Build.Set(hearts, "corazonPrefab", heart);
        Build.Set(hearts, "contenedorCorazones", Build.Child(canvas, "Corazones").transform);
        Build.Set(hearts, "corazonLleno", Build.Sprite("CorazonLleno"));
        Build.Set(hearts, "corazonVacio", Build.Sprite("CorazonVacio"));
        var bar = Build.Child(canvas, "Bar").AddComponent<Bar>();
        bar.manaBarFill = Build.Image(bar.gameObject, "ManaFill", false).gameObject;
        bar.fireBarFill = Build.Image(bar.gameObject, "FireFill", false).gameObject;
        Build.Set(bar, "resourceBarBackground", Build.Image(bar.gameObject, "BarBackground", false));
        Image bossFill = Build.Image(canvas, "BossBarFill", false);
        Image bossBackground = Build.Image(canvas, "BossBarBackground", false);

        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.audioSource = music;
        manager.panelWin = Panel(canvas, "PanelWin", manager);
        manager.panelLose = Panel(canvas, "PanelLose", manager);
        manager.soundButton = Build.Button(canvas, "Sonido", manager.ToggleSound, "Sonido").gameObject;

        var player = new GameObject("Player");
        Hero(player, "Archer", Projectile("Flecha", 10f), 5, 5f, 10, 1f, 10, 1.5f, 1);
        Character dragon = Hero(player, "Dragon", Projectile("BolaDeFuego", 8f, ResourcesEnum.Fire, 20f), 6, 4f, 8, 1f, 5, 2f, 1);
        dragon.projectilePrefab.AddComponent<IncrementalProjectile>();
        Resource(dragon, ResourcesEnum.Fire, RegenEnum.Fire, 100f, 5f);
        Character wizard = Hero(player, "Wizard", Projectile("Rayo", 10f, ResourcesEnum.Mana, 5f), 4, 5f, 6, 1.5f, 15, 1.5f, 3);
        Resource(wizard, ResourcesEnum.Mana, RegenEnum.Mana, 60f, 4f);

        Dungeon.Create(music.gameObject, bossFill, bossBackground);
    }

    private static AudioSource Music(string clip)
    {
        AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
        music.clip = Build.Clip(clip, 120f);
        music.Play();
        return music;
    }

    private static GameObject Panel(GameObject canvas, string name, GameManager manager)
    {
        GameObject panel = Build.Child(canvas, name, active: false);
        Build.Button(panel, "NewRun", manager.NewRun);
        Build.Button(panel, "ExitGame", manager.ExitGame);
        return panel;
    }

    private static Character Hero(GameObject player, string name, GameObject projectile, int health, float speed, int damage,
        float fireRate, int criticalChance, float criticalDamage, int projectiles)
    {
        GameObject hero = Build.Child(player, name, active: false);
        hero.tag = "Player";
        Character character = hero.AddComponent<Character>();
        character.transform = hero.transform;
        character.projectilePrefab = projectile;
        character.animatorSpeed = 0.5f;
        character.delayBeforeShoot = 0.2f;
        character.projectileOffsetX = new Vector3(0.5f, 0f, 0f);
        character.projectileOffsetY = new Vector3(0f, 0.5f, 0f);
        float[] values = { health, health, speed, damage, fireRate, criticalChance, criticalDamage, projectiles };
        for (int i = 0; i < values.Length; i++)
        {
            character.stats[(StatsEnum)i] = values[i];
        }
        hero.AddComponent<Movement>();
        hero.AddComponent<ShootAnimation>();
        hero.AddComponent<IdleDirectionController>();
        hero.AddComponent<Rigidbody2D>();
        Build.Box(hero, 0.8f, 0.8f, false);
        Build.Art(hero);
        hero.AddComponent<Animator>();
        hero.AddComponent<AudioSource>();
        return character;
    }

    private static void Resource(Character character, ResourcesEnum resource, RegenEnum regen, float max, float perSecond)
    {
        character.resources[resource] = max;
        character.resources[System.Enum.Parse<ResourcesEnum>("Max" + resource)] = max;
        character.regen[regen] = perSecond;
    }

    private static GameObject Projectile(string name, float speed, ResourcesEnum resource = ResourcesEnum.Mana, float cost = 0f)
    {
        GameObject projectile = Engine.Template(name);
        Build.Art(projectile);
        Build.Box(projectile, 0.5f, 0.5f, true);
        Projectile script = projectile.AddComponent<Projectile>();
        script.speed = speed;
        script.resourcesCost[resource] = cost;
        return projectile;
    }
}
