/// <summary>
/// Resources that regenerate each second; names match ResourcesEnum.
/// </summary>
public enum RegenEnum
{
    Mana,
    Fire
}
