/*
 * Instantiates the save, game, board and ads manager prefabs in that order during Awake, then
 * destroys its own object in Start.
 */
using UnityEngine;

public class VALVONIXCreateSingletonOrder : MonoBehaviour {

    public GameObject mSaveManager;
    public GameObject mGameManager;
    public GameObject mBoardManager;
    public GameObject mAdsManager;

	// Use this for initialization
	void Awake () {
        Instantiate(mSaveManager);
        Instantiate(mGameManager);
        Instantiate(mBoardManager);
        Instantiate(mAdsManager);
	}
	
	void Start () {
        Destroy(gameObject);
	}

    void Update()
    {
        
    }
}
