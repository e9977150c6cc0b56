/*
 * Takes star particle objects from the prefab's pool and shows them at a position, with a tile
 * type for gem effects or without one for plain stars.
 */
using UnityEngine;

public class VALVONIXParticleManager : VALVONIXSingletonClass<VALVONIXParticleManager> {

	public VALVONIXStarParticle mStarParticlePrefabs;
	public override void Awake ()
	{
		base.Awake ();
	}


	// Use this for initialization
	void Start () {
		
	}


	public void showGemParticle(Vector3 pos, eTileType tileType){
		var starParticle  = mStarParticlePrefabs.intancePool<VALVONIXStarParticle> ();
		starParticle.showParticle (pos, tileType);
	}

	public void showStarParticle(Vector3 pos){
		var starParticle  = mStarParticlePrefabs.intancePool<VALVONIXStarParticle> ();
		starParticle.showParticle (pos);
	}

}
