/*
 * Room with a second door, which gives the generator an exit direction.
 */
using UnityEngine;

public class SalaBase : Sala
{
   
    public Direction puerta2;
}
