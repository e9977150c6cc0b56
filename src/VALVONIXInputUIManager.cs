/*
 * Mirrors VALVONIXInputManager for UI: presses of mouse button 0 become begin, move and end events
 * in the local space of the game canvas, gated by VALVONIXGameManager.mDisableUITouch. It follows
 * the same rules: begin fires once per press, move fires only on a changed position, and
 * mIsTouchRunning tracks the press.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VALVONIXInputUIManager : VALVONIXSingletonClass<VALVONIXInputUIManager>
{
    public VALVONIXGameCanvas mGameCanvas;

    public static bool gIsGetTarget = false;

    public event Action<Vector2> mTouchBeganUIEvent;
    public event Action<Vector2> mTouchMoveUIEvent;
    public event Action<Vector2> mTouchEndUIEvent;

    private bool isTouchStart = false;
    private Vector2 touchBeginPos = new Vector2();
    private Vector2 touchMovePos = new Vector2();
    private Vector2 touchEndPos = new Vector2();

    public override void Awake()
    {
        base.Awake();
        // Looks the canvas up by tag, while VALVONIXGameManager finds its canvas by name. The
        // object tagged GameCanvas must exist and have a VALVONIXGameCanvas on it or on a child.
        mGameCanvas = GameObject.FindGameObjectWithTag("GameCanvas").GetComponentInChildren<VALVONIXGameCanvas>();
    }
    public void Update()
    {
        if (VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableUITouch)
        {
            return;
        }

        Vector2 uiPos = Vector2.zero;
        if (Input.GetMouseButtonDown(0))
        {
            gIsGetTarget = false;
            // The raw screen pixel position is treated as a world point and mapped into the canvas
            // transform's local space.
            uiPos = mGameCanvas.transform.InverseTransformPoint(Input.mousePosition);

            if (!isTouchStart)
            {
                isTouchStart = true;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = true;
                touchBeginPos = new Vector2(uiPos.x, uiPos.y);
                if (null != mTouchBeganUIEvent)
                {
                    mTouchBeganUIEvent(uiPos);
                }
            }

        }

        if (Input.GetMouseButton(0))
        {
            uiPos = mGameCanvas.transform.InverseTransformPoint(Input.mousePosition);

            // As in the world-space manager, touchBeginPos ends up holding the last point sent.
            if (touchBeginPos != uiPos)
            {
                touchMovePos = uiPos;
                if (null != mTouchMoveUIEvent)
                {
                    mTouchMoveUIEvent(touchMovePos);
                }
                touchBeginPos = touchMovePos;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            uiPos = mGameCanvas.transform.InverseTransformPoint(Input.mousePosition);
            touchEndPos = uiPos;

            isTouchStart = false;
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = false;
            if (null != mTouchEndUIEvent)
            {
                mTouchEndUIEvent(uiPos);
            }
            gIsGetTarget = false;
        }

    }
}
