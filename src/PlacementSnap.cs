/// <summary>
/// Enumerates four corner choices for snapping a placement position.
/// </summary>
public enum PlacementSnap {leftTop, leftBottom, rightTop, rightBottom}
