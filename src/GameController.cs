using UnityEngine;

/// <summary>
/// The scene's game controller; enemies look it up at start.
/// </summary>
public class GameController : MonoBehaviour
{
}
