/*
 * Represents one draggable piece in the tray: its shape as grid offsets from an anchor cell, its
 * colour, its rest position and its child block sprites. Awake caches each child sprite and its
 * rest local offset, which match, noMatch, magnifiesAnim, dispatchAnim and updateTileImage then
 * work on. The board reads mGroupArray, mObjectPosition and mOriginalChoosePos while dragging and
 * dropping the piece.
 */
using UnityEngine;
using System;
using DG.Tweening;
using System.Collections.Generic;
public class VALVONIXChooseTile : VALVONIXObjectPool
{
    public eGroupType mGroupType;
    public eTileType mTileType;
    /// <summary>
    /// Tray position the piece tweens back to when dropped without a valid cell.
    /// </summary>
    public Vector3 mOriginalChoosePos;
    /// <summary>
    /// Offsets of the piece's cells from the anchor in grid steps; the board adds them to the
    /// anchor cell's grid position.
    /// </summary>
    public List<VALVONIXGroupArray> mGroupArray = new List<VALVONIXGroupArray>();
    /// <summary>
    /// Marks the anchor block; the board snaps and aligns the piece by this transform's position.
    /// </summary>
    public Transform mObjectPosition;
    /// <summary>
    /// Set to true by the board when the piece fits somewhere; the game ends when no waiting piece
    /// has it set.
    /// </summary>
    public bool mIsNoMatch;
    [HideInInspector]
    public SpriteRenderer[] mView;
    [HideInInspector]
    private Vector2[] mOriginalPos;
    [Serializable]
    public class VALVONIXGroupArray
    {
        public int x;
        public int y;
    }
    
    [HideInInspector]
    public VALVONIXBackgroundTile mTempLastTile;
    void Awake()
    {
        // Every child is expected to carry a SpriteRenderer; mOriginalPos keeps each one's rest
        // offset for the spread and return tweens.
        mView = new SpriteRenderer[transform.childCount];
        mOriginalPos = new Vector2[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            SpriteRenderer tempSprite = transform.GetChild(i).GetComponent<SpriteRenderer>();
            mView[i] = tempSprite;
            mOriginalPos[i] = tempSprite.transform.localPosition;
        }
    }
    
    /// <summary>
    /// Half alpha shows the piece cannot be placed; match restores full alpha.
    /// </summary>
    public void noMatch()
    {
        for (int i = 0; i < mView.Length; i++)
        {
            SpriteRenderer spriteRenderer = mView[i];
            spriteRenderer.color = new Color(1, 1, 1, 0.5f);
        }
    }
    
    public void match()
    {
        for (int i = 0; i < mView.Length; i++)
        {
            SpriteRenderer spriteRenderer = mView[i];
            spriteRenderer.color = new Color(1, 1, 1, 1);
        }
    }

    public void magnifiesAnim()
    {
        for (int i = 0; i < mView.Length; i++)
        {
            SpriteRenderer spriteRender = mView[i];
            // Spreads each block to 1.2 times its rest offset while the piece is lifted.
            spriteRender.transform.DOLocalMove(new Vector2(mOriginalPos[i].x * 1.2f, mOriginalPos[i].y * 1.2f), 0.05f);
        }
    }

    public void dispatchAnim () {
        for (int i = 0; i < mView.Length; i++) {
            SpriteRenderer spriteRender = mView[i];
            // Restores each block to its cached rest offset.
            spriteRender.transform.DOLocalMove(new Vector2(mOriginalPos[i].x, mOriginalPos[i].y), 0.05f);
        }
    }

    /// <summary>
    /// Fills mGroupArray with the shape's cells in grid steps (x right, y up) from the anchor cell
    /// (0,0). Lines and squares grow right and up from it; a corner's arms grow from its elbow.
    /// </summary>
    public void setGridArray(eGroupType groupType)
    {
        mGroupType = groupType;
        mGroupArray.Clear();
        // Every enum value from the first corner onward is treated as a corner, so corners must
        // follow the lines and squares in eGroupType.
        if (groupType >= eGroupType.eGroupTypeCornerThreeBottomLeft)
        {
            int turn = groupType - eGroupType.eGroupTypeCornerThreeBottomLeft;
            // The first four corners have one-cell arms (3 cells) and the next four have two-cell
            // arms (5 cells). Example: turn 5 gives arm 2, dirX -1, dirY 1 and the cells (0,0),
            // (-1,0), (0,1), (-2,0), (0,2).
            int armLength = turn < 4 ? 1 : 2;
            // Turns 0 to 3 put the elbow bottom left, bottom right, top right, top left.
            int dirX = (turn % 4 == 0 || turn % 4 == 3) ? 1 : -1;
            int dirY = turn % 4 < 2 ? 1 : -1;
            mGroupArray.Add(new VALVONIXGroupArray { x = 0, y = 0 });
            for (int i = 1; i <= armLength; i++)
            {
                mGroupArray.Add(new VALVONIXGroupArray { x = i * dirX, y = 0 });
                mGroupArray.Add(new VALVONIXGroupArray { x = 0, y = i * dirY });
            }
            return;
        }
        // Any type not listed below keeps 1 by 1 and yields the single cell (0, 0).
        int width = 1;
        int height = 1;
        switch (groupType)
        {
            case eGroupType.eGroupTypeTwoHorizontal: width = 2; break;
            case eGroupType.eGroupTypeTwoVertical: height = 2; break;
            case eGroupType.eGroupTypeThreeHorizontal: width = 3; break;
            case eGroupType.eGroupTypeThreeVertical: height = 3; break;
            case eGroupType.eGroupTypeFourHorizontal: width = 4; break;
            case eGroupType.eGroupTypeFourVertical: height = 4; break;
            case eGroupType.eGroupTypeFiveHorizontal: width = 5; break;
            case eGroupType.eGroupTypeFiveVertical: height = 5; break;
            case eGroupType.eGroupTypeSquareTwo: width = 2; height = 2; break;
            case eGroupType.eGroupTypeSquareThree: width = 3; height = 3; break;
        }
        // Rows are filled bottom up and left to right: the two-square gives (0,0), (1,0), (0,1),
        // (1,1).
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                mGroupArray.Add(new VALVONIXGroupArray { x = x, y = y });
            }
        }
    }

    /// <summary>
    /// Stores the colour and gives every block the sprite that mTileDict holds at that colour's
    /// integer value.
    /// </summary>
    public void updateTileImage(eTileType tileType)
    {
        mTileType = tileType;
        for (int i = 0; i < mView.Length; i++)
        {
            mView[i].sprite = VALVONIXSingletonClass<VALVONIXSpriteSwapping>.Instance.mTileDict[(int)mTileType].image;
        }
    }
}
