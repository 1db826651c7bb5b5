/*
 * Room component that stores the door direction the dungeon generator matches against.
 */
using UnityEngine;


public class Sala : MonoBehaviour
{
    public Direction puerta;
}
