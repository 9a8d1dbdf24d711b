using UnityEngine;

public class Plyer_Control : MonoBehaviour
{
    // True while the game is paused.
    public static bool IsbuttonTouch;
}
