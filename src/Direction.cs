/// <summary>
/// The side of a room a door is on.
/// </summary>
public enum Direction
{
    Arriba,
    Abajo,
    Izquierda,
    Derecha
}
