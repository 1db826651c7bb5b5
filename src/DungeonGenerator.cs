using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds a linear chain of 7 rooms after the start room. Index 2 is the item room, index 5 the
/// fountain room, index 6 the boss room, and every other index is a normal room.
/// </summary>
public class DungeonGenerator : MonoBehaviour
{
    // Este es el que genera la mazmorra
    [Header("Prefabs de salas")]
    public GameObject Sala_Start; // Sala de inicio

    // Diccionario con los datos de algunas salas
    public Dictionary<char, char> direcciones = new Dictionary<char, char>();
    /// <summary>
    /// Item prefabs for item rooms. Each prefab needs a TriggerEvent whose reward is an Item.
    /// </summary>
    public List<GameObject> objetosPosibles = new List<GameObject>();
    /// <summary>
    /// Pedestals indexed by ItemTier, so the list order must follow the enum order.
    /// </summary>
    public List<GameObject> pedestalesPosibles = new List<GameObject>();
    public List<GameObject> salasBoss = new List<GameObject>();
    public List<GameObject> salasFuentes = new List<GameObject>();
    public List<GameObject> salasItems = new List<GameObject>();
    public List<GameObject> salasNormales = new List<GameObject>();
    [Header("Configuración")]
    public float espacioEntreSalas = 20f;
    private Vector2 posicionActual = Vector2.zero;
    private Direction direccionSalidaActual;
    void Start()
    {
        GenerarMazmorra();
    }
    void GenerarMazmorra()
    {
        Instantiate(Sala_Start, Vector2.zero, Quaternion.identity);
        // The start room always exits downward.
        direccionSalidaActual = Direction.Abajo;

        // Generar 7 salas después de la inicial
        for (int i = 0; i < 7; i++)
        {
            // Each step moves espacioEntreSalas in the current exit direction. Going down from the
            // origin puts the first room at (0, -20).
            posicionActual += ObtenerVectorDireccion(direccionSalidaActual) * espacioEntreSalas;
            // The new room must have a door facing back toward the room it came from.
            Direction direccionEntrada = ObtenerDireccionOpuesta(direccionSalidaActual);
            // Luego seleccionamos una sala que tenga ambas puertas
            GameObject salaPrefab;
            Direction nuevaDireccion;
            Quaternion rotacion = Quaternion.identity;
            if (i == 2)
            {
                (salaPrefab, nuevaDireccion) = ElegirSala(direccionEntrada, salasItems);
            }
            else if (i == 5)
            {
                (salaPrefab, nuevaDireccion) = ElegirSala(direccionEntrada, salasFuentes);
            }
            else if (i == 6)
            {
                // Boss rooms have only one door, so nuevaDireccion is a placeholder. The loop ends
                // right after this room.
                salaPrefab = ElegirSalaBoss(direccionEntrada, salasBoss);
                nuevaDireccion = Direction.Abajo;
            }
            else
            {
                (salaPrefab, nuevaDireccion) = ElegirSala(direccionEntrada, salasNormales);
            }
            GameObject salaInstanciada = Instantiate(salaPrefab, posicionActual, rotacion);
            SalaItem sala = salaInstanciada.GetComponent<SalaItem>();
            if (sala != null)
            {
                sala.ConfigurarSala(objetosPosibles, pedestalesPosibles);
            }
            direccionSalidaActual = nuevaDireccion;
        }
    }
    /// <summary>
    /// Returns null if no boss room has a door on the entry side.
    /// </summary>
    GameObject ElegirSalaBoss(Direction direccionEntrada, List<GameObject> salas)
    {
        // Filtrar las salas que se conectan con la dirección de entrada
        return salas
           .Where(s => s.GetComponent<SalaBoss>().puerta == direccionEntrada)
           .OrderBy(s => Random.value) // Orden aleatorio
           .FirstOrDefault();
    }
    (GameObject, Direction) ElegirSala(Direction direccionEntrada, List<GameObject> salas)
    {
        // Picks a random two-door room that has a door on the entry side, and rerolls while the
        // cell beyond its exit already holds a collider.
        Collider2D collider;
        GameObject salaAleatoria = null;
        Direction direccionSalida;

        // Each candidate is tried once; if every one exits into an occupied cell, the last one
        // tried is kept. Throws if no room in the list fits the entry side.
        // Filtrar las salas que se conectan con la dirección de entrada
        List<GameObject> candidatas = salas
            .Where(
                s =>
                    s.GetComponent<SalaBase>().puerta == direccionEntrada
                    || s.GetComponent<SalaBase>().puerta2 == direccionEntrada
            )
            .ToList();
        do
        {
            salaAleatoria = candidatas
                .OrderBy(s => Random.value) // Orden aleatorio
                .FirstOrDefault();
            candidatas.Remove(salaAleatoria);

            // Combinar las direcciones de entrada y salida de la sala seleccionada
            if (salaAleatoria.GetComponent<SalaBase>().puerta == direccionEntrada)
            {
                direccionSalida = salaAleatoria.GetComponent<SalaBase>().puerta2;
            }
            else
            {
                direccionSalida = salaAleatoria.GetComponent<SalaBase>().puerta;
            }
            // Checks a 5 unit radius around the next room's centre. This needs a Collider2D on
            // rooms that have already been placed.
            collider = Physics2D.OverlapCircle(
                posicionActual + ObtenerVectorDireccion(direccionSalida) * espacioEntreSalas,
                5f
            );
        } while (collider != null && candidatas.Count > 0);

        return (salaAleatoria, direccionSalida);
    }
    // Obtener la dirección opuesta
    Direction ObtenerDireccionOpuesta(Direction dir)
    {
        // Anything other than Arriba, Abajo or Izquierda is treated as Derecha.
        return dir switch
        {
            Direction.Arriba => Direction.Abajo,
            Direction.Abajo => Direction.Arriba,
            Direction.Izquierda => Direction.Derecha,
            _ => Direction.Izquierda,
        };
    }
    // Obtener el vector de dirección correspondiente
    Vector2 ObtenerVectorDireccion(Direction dir)
    {
        return dir switch
        {
            Direction.Arriba => Vector2.up,
            Direction.Abajo => Vector2.down,
            Direction.Izquierda => Vector2.left,
            _ => Vector2.right,
        };
    }
}
