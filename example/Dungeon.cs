using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// DungeonGenerator and the prefabs it picks from: rooms 20 x 14, doors, enemies, items, pedestals.
/// </summary>
public static class Dungeon
{
    private static readonly Direction[][] doorPairs =
    {
        new[] { Direction.Arriba, Direction.Abajo }, new[] { Direction.Arriba, Direction.Izquierda },
        new[] { Direction.Arriba, Direction.Derecha }, new[] { Direction.Abajo, Direction.Izquierda },
        new[] { Direction.Abajo, Direction.Derecha }, new[] { Direction.Izquierda, Direction.Derecha },
    };

    public static void Create(GameObject music, Image bossFill, Image bossBackground)
    {
        var generator = new GameObject("DungeonGenerator").AddComponent<DungeonGenerator>();
        GameObject prefabs = Engine.Template("Prefabs");
        var enemies = new List<GameObject>
        {
            Enemy<MeleeEnemy>(prefabs, "MeleeEnemy", 2f, 20, ("Born", 0.5f), ("Die", 0.5f)).gameObject,
            Enemy<DasherEnemy>(prefabs, "DasherEnemy", 8f, 20, ("Born", 0.5f), ("Die", 0.5f), ("Dash", 0.6f)).gameObject,
            Enemy<RangedEnemy>(prefabs, "RangedEnemy", 6f, 20, ("Born", 0.5f), ("Die", 0.5f), ("Jump", 0.6f)).gameObject,
        };
        Boss boss = Enemy<Boss>(prefabs, "Boss", 6f, 50, ("Spawn", 1f), ("Attack", 0.8f), ("Die", 1f));
        boss.GetComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
        Build.Set(boss, "healthBarFill", bossFill);
        Build.Set(boss, "healthBarBackground", bossBackground);

        generator.Sala_Start = Room<Sala>(prefabs, "Sala_Start", null, Direction.Abajo);
        foreach (Direction[] doors in doorPairs)
        {
            generator.salasNormales.Add(Room<SalaBase>(prefabs, "Sala_Normal", enemies, doors));
            generator.salasItems.Add(Room<SalaItem>(prefabs, "Sala_Item", null, doors));
            generator.salasFuentes.Add(Room<SalaFuente>(prefabs, "Sala_Fuente", null, doors));
        }
        foreach (Direction door in new[] { Direction.Arriba, Direction.Abajo, Direction.Izquierda, Direction.Derecha })
        {
            GameObject room = Room<SalaBoss>(prefabs, "Sala_Boss", new List<GameObject> { boss.gameObject }, door);
            Build.Set(room.GetComponent<SalaBoss>(), "audioSourceObject", music);
            Build.Set(room.GetComponent<SalaBoss>(), "bossMusic", Build.Clip("BossMusic", 90f));
            generator.salasBoss.Add(room);
        }
        Item(prefabs, generator, "Botas", ItemTier.Common, StatsEnum.Speed, 1);
        Item(prefabs, generator, "Espada", ItemTier.Rare, StatsEnum.Damage, 5);
        Item(prefabs, generator, "Corazon", ItemTier.Legendary, StatsEnum.MaxHealth, 1);
        generator.objetosPosibles[1].GetComponent<TriggerEvent>().itemSound = Build.Clip("Recoger", 0.5f);
    }

    public static Vector2 Side(Direction door)
    {
        return door switch
        {
            Direction.Arriba => Vector2.up,
            Direction.Abajo => Vector2.down,
            Direction.Izquierda => Vector2.left,
            _ => Vector2.right,
        };
    }

    /// <summary>A room: a trigger over its area, solid walls, a Door trigger on each door side, what its kind holds.</summary>
    private static GameObject Room<T>(GameObject prefabs, string name, List<GameObject> enemies, params Direction[] doors) where T : Sala
    {
        GameObject room = Build.Child(prefabs, name + "_" + string.Join("_", doors));
        Build.Box(room, 20f, 14f, true);
        T sala = room.AddComponent<T>();
        sala.puerta = doors[0];
        if (sala is SalaBase twoDoors)
        {
            twoDoors.puerta2 = doors[1];
        }
        foreach (Direction wall in new[] { Direction.Arriba, Direction.Abajo, Direction.Izquierda, Direction.Derecha })
        {
            Vector2 side = Side(wall);
            Build.Box(Build.Child(room, "Wall" + wall, side.x * 9.75f, side.y * 6.75f), side.x == 0 ? 20f : 0.5f, side.x == 0 ? 0.5f : 14f, false);
        }
        foreach (Direction door in doors)
        {
            Vector2 side = Side(door);
            GameObject trigger = Build.Child(room, "Door" + door, side.x * 9.5f, side.y * 6f);
            Build.Box(trigger, side.x == 0 ? 2f : 1f, side.x == 0 ? 1f : 2f, true);
            trigger.AddComponent<Door>().teletransportDirection = door;
        }
        if (sala is SalaItem item)
        {
            item.puntoSpawnItem = Build.Child(room, "ItemSpawn").transform;
        }
        if (sala is SalaFuente)
        {
            Fountain(room);
        }
        if (enemies != null)
        {
            RoomManager manager = room.AddComponent<RoomManager>();
            manager.enemies = enemies;
            Build.Set(manager, "walls", Walls(room, "Walls"));
            Build.Set(manager, "wallsClose", Walls(room, "WallsClose", doors));
            foreach (float x in sala is SalaBoss ? new[] { 0f } : new[] { -5f, 5f })
            {
                manager.enemyPositions.Add(Build.Child(room, "Spawn", x, sala is SalaBoss ? 0f : -2f).transform);
            }
        }
        return room;
    }

    /// <summary>The room's cells; the closing walls are solid across each doorway.</summary>
    private static Tilemap Walls(GameObject room, string name, params Direction[] doors)
    {
        GameObject walls = Build.Child(room, name);
        Tilemap map = walls.AddComponent<Tilemap>();
        map.cellBounds = new BoundsInt(new Vector3Int(-10, -7, 0), new Vector3Int(20, 14, 1));
        foreach (Direction door in doors)
        {
            Vector2 side = Side(door);
            GameObject block = Build.Child(walls, "Block" + door, side.x * 8.5f, side.y * 5f);
            Build.Box(block, side.x == 0 ? 2.5f : 1f, side.x == 0 ? 1f : 2.5f, false);
        }
        return map;
    }

    private static void Fountain(GameObject room)
    {
        GameObject fountain = Build.Child(room, "Fuente");
        Build.Art(fountain);
        Build.Box(fountain, 1.5f, 1.5f, false);
        Buff buff = ScriptableObject.CreateInstance<Buff>();
        buff.rewardName = "Curacion";
        buff.effects = new List<IEffect> { Effect(StatsEnum.Health, 2) };
        fountain.AddComponent<CollisionEvent>().reward = buff;
    }

    private static T Enemy<T>(GameObject prefabs, string name, float speed, int health, params (string, float)[] clips) where T : MonoBehaviour
    {
        GameObject enemy = Build.Child(prefabs, name);
        enemy.tag = "Enemy";
        T script = enemy.AddComponent<T>();
        Build.Set(script, "speed", speed);
        Build.Set(script, "health", health);
        if (script is Enemy stats)
        {
            stats.damage = 1;
            stats.maxHealth = health;
        }
        if (script is DasherEnemy || script is RangedEnemy || script is Boss)
        {
            Build.Set(script, "attackInterval", 3f);
        }
        enemy.AddComponent<Rigidbody2D>();
        Build.Box(enemy, 0.8f, 0.8f, false);
        Build.Art(enemy);
        Build.Animator(enemy, clips);
        enemy.AddComponent<AudioSource>();
        return script;
    }

    /// <summary>An item prefab with its Item reward, and the pedestal of its tier.</summary>
    private static void Item(GameObject prefabs, DungeonGenerator generator, string name, ItemTier tier, StatsEnum stat, int value)
    {
        GameObject item = Build.Child(prefabs, name);
        Build.Art(item);
        Build.Box(item, 0.8f, 0.8f, true);
        Item reward = ScriptableObject.CreateInstance<Item>();
        reward.rewardName = name;
        reward.tier = tier;
        reward.effects = new List<IEffect> { Effect(stat, value) };
        item.AddComponent<TriggerEvent>().reward = reward;
        generator.objetosPosibles.Add(item);
        GameObject pedestal = Build.Child(prefabs, "Pedestal_" + tier);
        Build.Art(pedestal);
        generator.pedestalesPosibles.Add(pedestal);
    }

    private static AddStat Effect(StatsEnum stat, int value)
    {
        AddStat effect = ScriptableObject.CreateInstance<AddStat>();
        effect.statToIncrease = stat;
        effect.valueToIncrease = value;
        return effect;
    }
}
