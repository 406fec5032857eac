using UnityEngine;

/// <summary>
/// Sits on each road's detection collider of an intersection. CSignalController tells it which rule
/// the player is checked against there and whose signal state it reads.
/// </summary>
public class LookFor : MonoBehaviour
{
    public string LookForRule;
    public string SignalStateOf;
}
