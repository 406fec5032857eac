using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main screen's UI.
/// </summary>
public class MainUIManager : MonoBehaviour
{
    // Shows the player's total coins
    public Text TotalCoinsText;
}
