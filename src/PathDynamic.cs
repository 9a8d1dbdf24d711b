using UnityEngine;

public class PathDynamic : MonoBehaviour
{
    // Cleared when the player leaves the game for the menu.
    public static bool ispowerBolt;
}
