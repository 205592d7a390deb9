using UnityEngine;

/// <summary>
/// The audio queue a game manager holds in the Inspector. Nothing plays through it yet.
/// </summary>
public class AudioQueue : MonoBehaviour
{
}
