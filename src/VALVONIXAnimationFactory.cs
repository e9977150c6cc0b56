/*
 * Static DOTween helpers. One loops a pulsing scale on an object. The others jump a panel to the y
 * that VALVONIXUtil.getWorldScreen returns, tween it to half a unit below its start and settle it
 * back, with an optional callback at the end.
 */
using UnityEngine;
using DG.Tweening;

public class VALVONIXAnimationFactory : MonoBehaviour {

    public delegate void mFinishAnimationEvent();

	public static void scaleBounceType1(GameObject o){
		o.gameObject.SetActive(true);
		Sequence mySequence =  DOTween.Sequence();
		mySequence.Append(o.transform.DOScale(1.1f, 0.3f));
		mySequence.Append(o.transform.DOScale(0.9f, 0.3f));
		// A loop count of -1 repeats forever; the sequence is not kept, so nothing here stops it.
		mySequence.SetLoops(-1);

	}

    public static void panelPopOutAnimType1(GameObject panel)
    {
        Vector3 originPos = panel.transform.position;
        Vector3 destinyPos = new Vector2(panel.transform.position.x, panel.transform.position.y - 0.5f);
        panel.transform.position = new Vector2(panel.transform.position.x, VALVONIXUtil.getWorldScreen().y);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(panel.transform.DOMove(destinyPos, 0.2f));
        mySequence.Append(panel.transform.DOMove(originPos, 0.05f));
    }

    public static void panelPopOutAnimType1(GameObject panel, mFinishAnimationEvent finishAnimation)
    {
        Vector3 originPos = panel.transform.position;
        Vector3 destinyPos = new Vector2(panel.transform.position.x, panel.transform.position.y - 0.5f);
        panel.transform.position = new Vector2(panel.transform.position.x, VALVONIXUtil.getWorldScreen().y);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(panel.transform.DOMove(destinyPos, 0.2f));
        // finishAnimation is invoked without a null check, after the 0.05-second settle.
        mySequence.Append(panel.transform.DOMove(originPos, 0.05f).OnComplete(delegate { finishAnimation();}));
    }
}
