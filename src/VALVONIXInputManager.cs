/*
 * Turns presses of mouse button 0 into world-space begin, move and end events each frame, unless
 * VALVONIXGameManager.mDisableGameTouch is set. isTouchStart lets begin fire once per press. Move
 * fires only when the point differs from the last one sent, and mIsTouchRunning on the game
 * manager tracks the press.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class VALVONIXInputManager : VALVONIXSingletonClass<VALVONIXInputManager>
{
    /// <summary>
    /// Not read in this class: Update checks the game manager's field of the same name.
    /// </summary>
    public bool mDisableGameTouch = false;

    public event Action<Vector2> mTouchBeganEvent;
    public event Action<Vector2> mTouchMoveEvent;
    public event Action<Vector2> mTouchEndEvent;

    private bool isTouchStart = false;
    private Vector2 touchBeginPos = new Vector2();
    private Vector2 touchMovePos = new Vector2();
    private Vector2 touchEndPos = new Vector2();

    public static bool gIsGetTarget = false;

    public void Update()
    {
        if (VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableGameTouch)
        {
            return;
        }

        Vector2 worldPos = Vector2.zero;

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 tPos = Input.mousePosition;
            // Uses the absolute camera z as depth, so a camera at z -10 gives 10. This places the
            // point on the z = 0 plane for a camera facing along z.
            tPos.z = Camera.main.transform.position.z < 0 ? Camera.main.transform.position.z * -1 : Camera.main.transform.position.z;
            gIsGetTarget = false;
            worldPos = Camera.main.ScreenToWorldPoint(tPos);

            if (!isTouchStart)
            {
                isTouchStart = true;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = true;
                touchBeginPos = new Vector2(worldPos.x, worldPos.y);
                if (null != mTouchBeganEvent)
                {
                    mTouchBeganEvent(worldPos);
                }
            }

        }

        if (Input.GetMouseButton(0))
        {
            // With more than one touch, the first touch's screen position is converted without
            // setting depth, so z is 0 here, unlike the single-pointer branch.
            if (Input.touchCount > 1)
            {
                worldPos = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                // touchBeginPos is replaced by each reported point, so it holds the last position
                // sent, not where the press began.
                if (touchBeginPos != worldPos)
                {
                    touchMovePos = worldPos;
                    if (null != mTouchMoveEvent)
                    {
                        mTouchMoveEvent(touchMovePos);
                    }
                    touchBeginPos = touchMovePos;
                }
            }
            else
            {
                Vector3 tPos = Input.mousePosition;
                tPos.z = Camera.main.transform.position.z < 0 ? Camera.main.transform.position.z * -1 : Camera.main.transform.position.z;
                worldPos = Camera.main.ScreenToWorldPoint(tPos);
                if (touchBeginPos != worldPos)
                {
                    touchMovePos = worldPos;
                    if (null != mTouchMoveEvent)
                    {
                        mTouchMoveEvent(touchMovePos);
                    }
                    touchBeginPos = touchMovePos;
                }

            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            // The release point is also converted without the depth that was set on press.
            worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchEndPos = worldPos;

            isTouchStart = false;
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = false;
            if (null != mTouchEndEvent)
            {
                mTouchEndEvent(worldPos);
            }
            gIsGetTarget = false;
        }

    }
}
