using UnityEngine;

/// <summary>
/// Receiver of the input managers' touch events.
/// </summary>
public interface IEnableTouch
{
    void touchBegan(Vector2 pos);
    void touchMoved(Vector2 pos);
    void touchEnd(Vector2 pos);
}
