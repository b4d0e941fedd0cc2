using UnityEngine;

/// <summary>
/// Drag for the foods of the feeding stage.
/// </summary>
public class feedingDrag : Drag {
}
