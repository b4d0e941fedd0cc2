using UnityEngine;

/// <summary>
/// Drag for the cows of the transport stage.
/// </summary>
public class cowDrag : Drag {
}
