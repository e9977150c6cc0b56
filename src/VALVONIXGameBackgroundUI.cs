/*
 * Pins the tile-choice background at Start to a fixed world y of -3.7, keeping its current x.
 */
using UnityEngine;

public class VALVONIXGameBackgroundUI : VALVONIXPanelUI<VALVONIXObjectPool> {

	public GameObject mChooseTilebackground;

	public override void Start ()
	{
		base.Start ();
		adjustChooseBackgroundPos ();
	}

	public void adjustChooseBackgroundPos(){
		mChooseTilebackground.transform.position = new Vector2 (mChooseTilebackground.transform.position.x, -3.7f) ;
	}

}
