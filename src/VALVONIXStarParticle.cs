using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pooled burst that pops a gem or a star up and away at a point (0.5 s), then returns to its pool.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class VALVONIXStarParticle : VALVONIXObjectPool {

	public Sprite mStarSprite;

	public void showParticle(Vector3 pos, eTileType type){
		burst (pos, VALVONIXSpriteSwapping.Instance.mTileDict [(int)type].image);
	}

	public void showParticle(Vector3 pos){
		burst (pos, mStarSprite);
	}

	void burst(Vector3 pos, Sprite sprite){
		GetComponent<SpriteRenderer> ().sprite = sprite;
		transform.position = pos;
		transform.localScale = Vector3.zero;
		transform.DOScale (1.2f, 0.2f).OnComplete (() => transform.DOScale (0f, 0.3f).OnComplete (returnToPool));
	}
}
