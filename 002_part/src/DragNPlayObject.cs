using UnityEngine;

/// <summary>
/// A drag item of the drag-and-play pages; it drags to its target like DragItemToTarget.
/// </summary>
public class DragNPlayObject : DragItemToTarget {
}
