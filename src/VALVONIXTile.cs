using UnityEngine;
using DG.Tweening;

/// <summary>
/// A gem on the board.
/// </summary>
public class VALVONIXTile : VALVONIXObjectPool
{
    public GameObject mView;
    public SpriteRenderer mSpriterenderer;
    public eTileType mTileType;

    public delegate void hideViewFinish(VALVONIXBackgroundTile backgroundTile);

    /// <summary>
    /// Shows the colour's sprite at full colour and full size, so a pooled gem looks new.
    /// </summary>
    public void updateImage(eTileType tileType)
    {
        mTileType = tileType;
        mSpriterenderer.sprite = VALVONIXSingletonClass<VALVONIXSpriteSwapping>.Instance.mTileDict[(int)tileType].image;
        mSpriterenderer.color = Color.white;
        mView.transform.localScale = Vector3.one;
    }

    public void loseAnim()
    {
        mSpriterenderer.color = Color.gray;
    }

    /// <summary>
    /// After 0.05 s per index, shows the score and a gem particle here, shrinks the gem away in
    /// 0.2 s and calls finish. Index 9 ends after 0.65 s.
    /// </summary>
    public void hideView(int index, hideViewFinish finish, VALVONIXBackgroundTile backgroundTile, int score)
    {
        Sequence seq = DOTween.Sequence();
        seq.SetDelay(0.05f * index);
        seq.AppendCallback(() =>
        {
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameEffectUI.showScoreText(score, transform.position);
            VALVONIXSingletonClass<VALVONIXParticleManager>.Instance.showGemParticle(transform.position, mTileType);
        });
        seq.Append(mView.transform.DOScale(0, 0.2f));
        seq.AppendCallback(() =>
        {
            finish(backgroundTile);
        });
    }
}
