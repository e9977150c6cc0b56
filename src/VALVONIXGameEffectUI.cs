/*
 * Takes score labels from a pool and parents them under this object, keeping their world position.
 * It then starts either a plain score display or one that follows a Bezier path toward a target.
 */
using UnityEngine;

public class VALVONIXGameEffectUI : MonoBehaviour {

	public VALVONIXScoreUI mScoreTextPool;

	public void showScoreText(int score, Vector3 pos){

		VALVONIXScoreUI scoreText = mScoreTextPool.intancePool <VALVONIXScoreUI> (); 
		scoreText.transform.SetParent (this.transform, true);
		scoreText.updateScoreText (score, pos);
	}

	public void showScoreText(int score, Vector3 pos, Vector3 target, int index){

		VALVONIXScoreUI scoreText = mScoreTextPool.intancePool <VALVONIXScoreUI> (); 
		scoreText.gameObject.SetActive (false);
		scoreText.transform.SetParent (this.transform, true);
		scoreText.updateScoreTextBezier (score, pos, target, index);
	}
}
