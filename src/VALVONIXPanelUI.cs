using UnityEngine;

/// <summary>
/// Base of the canvas panels. Game touch is off while a panel is shown and comes back when the
/// last one is hidden.
/// </summary>
public class VALVONIXPanelUI<T> : MonoBehaviour
{
    /// <summary>
    /// The part that the pop-out animation moves.
    /// </summary>
    public GameObject mPanel;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void show()
    {
        gameObject.SetActive(true);
        VALVONIXGameManager.Instance.mDisableGameTouch = true;
    }

    /// <summary>
    /// Hides the panel at once, whatever isAnimation says, and runs finishAnimation when given.
    /// </summary>
    public void hide(bool isAnimation, VALVONIXAnimationFactory.mFinishAnimationEvent finishAnimation)
    {
        gameObject.SetActive(false);
        VALVONIXGameCanvas gameCanvas = VALVONIXGameManager.Instance.mGameCanvas;
        gameCanvas.removeStack(this as VALVONIXPanelUI<VALVONIXObjectPool>);
        if (!gameCanvas.checkAnotherPanelExist())
        {
            VALVONIXGameManager.Instance.mDisableGameTouch = false;
        }
        if (finishAnimation != null)
        {
            finishAnimation();
        }
    }

    public void hideNormal()
    {
        gameObject.SetActive(false);
    }
}
