using System.Collections;
using UnityEngine;
using TMPro;
using DG.Tweening;

/// <summary>
/// Pooled "+score" text that floats up, or flies along a curve to a target, and then returns to
/// its pool.
/// </summary>
public class VALVONIXScoreUI : VALVONIXObjectPool {

	public TextMeshProUGUI mScoreText;

	public void updateScoreText(int score, Vector3 pos){
		mScoreText.SetText ("+" + score);
		transform.position = pos;
		transform.DOMove (pos + Vector3.up * 0.5f, 0.5f).OnComplete (returnToPool);
	}

	/// <summary>
	/// The caller hands this over inactive, so the delay (0.1 s per index) runs on a tween, and the
	/// flight starts only once the object is shown again.
	/// </summary>
	public void updateScoreTextBezier(int score, Vector3 pos, Vector3 target, int index){
		mScoreText.SetText ("+" + score);
		transform.position = pos;
		DOTween.Sequence ().AppendCallback (() => {
			gameObject.SetActive (true);
			StartCoroutine (moveBezier (pos, target));
		}).SetDelay (index * 0.1f);
	}

	/// <summary>
	/// Quadratic Bezier over 0.5 s whose control point sits 2 units above the midpoint.
	/// </summary>
	IEnumerator moveBezier(Vector3 start, Vector3 end){
		Vector3 control = (start + end) / 2 + Vector3.up * 2;
		for (float t = 0; t < 1; t += Time.deltaTime / 0.5f) {
			transform.position = start * ((1 - t) * (1 - t)) + control * (2 * (1 - t) * t) + end * (t * t);
			yield return null;
		}
		transform.position = end;
		returnToPool ();
	}
}
