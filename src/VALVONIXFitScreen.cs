using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class VALVONIXFitScreen : MonoBehaviour
{
    SpriteRenderer mSpriteRenderer;

    /// <summary>
    /// Sprite bounds in the sprite's own units, ignoring transform scale. A sprite must be
    /// assigned.
    /// </summary>
    Vector2 mSpriteSize
    {
        get
        {
            return mSpriteRenderer.sprite.bounds.size;
        }
    }

    void Awake()
    {
        mSpriteRenderer = GetComponent<SpriteRenderer>();
    }

	// Use this for initialization
	void Start ()
    {
        // The larger of the two ratios for both axes, so the sprite covers the screen unstretched.
        Vector2 world = VALVONIXUtil.getWorldScreen();
        float scale = Mathf.Max(world.x / mSpriteSize.x, world.y / mSpriteSize.y);
        transform.localScale = new Vector3(scale, scale, 1);
	}
}
