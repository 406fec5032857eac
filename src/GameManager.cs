using UnityEngine;

/// <summary>
/// Holds what the scripts of a level need to know about the game being played.
/// </summary>
public class GameManager : MonoBehaviour
{
    // The level being played, "City" or "Tutorial", set by what loads the level
    public static string IsTutorialOrCity;
}
