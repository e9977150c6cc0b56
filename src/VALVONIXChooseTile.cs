using UnityEngine;
using System;
using DG.Tweening;
using System.Collections.Generic;
public class VALVONIXChooseTile : VALVONIXObjectPool
{
    public eGroupType mGroupType;
    public eTileType mTileType;
    public Vector3 mOriginalChoosePos;
    public List<VALVONIXGroupArray> mGroupArray = new List<VALVONIXGroupArray>();
    public Transform mObjectPosition;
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
        mView = new SpriteRenderer[transform.childCount];
        mOriginalPos = new Vector2[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            SpriteRenderer tempSprite = transform.GetChild(i).GetComponent<SpriteRenderer>();
            mView[i] = tempSprite;
            // The rest positions are stored so that dispatchAnim can undo the 1.2× spread made by
            // magnifiesAnim.
            mOriginalPos[i] = tempSprite.transform.localPosition;
        }
    }
    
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
            // Spreads each block to 1.2 times its local offset while the piece is lifted.
            spriteRender.transform.DOLocalMove(new Vector2(spriteRender.transform.localPosition.x * 1.2f, spriteRender.transform.localPosition.y * 1.2f), 0.05f);
        }
    }

    public void dispatchAnim () {
        for (int i = 0; i < mView.Length; i++) {
            SpriteRenderer spriteRender = mView[i];
            spriteRender.transform.DOLocalMove(new Vector2(mOriginalPos[i].x, mOriginalPos[i].y), 0.05f);
        }
    }

    public void setGridArray(eGroupType groupType)
    {
    }

    public void updateTileImage(eTileType tileType)
    {
        mTileType = tileType;
        for (int i = 0; i < mView.Length; i++)
        {
            // Every child block is given the same sprite. The tile type, cast to an int, is used
            // as the dictionary key.
            mView[i].sprite = VALVONIXSingletonClass<VALVONIXSpriteSwapping>.Instance.mTileDict[(int)mTileType].image;
        }
    }
}
