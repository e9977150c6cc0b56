/*
 * Shows an on-screen joystick where a touch begins, moves the knob with each drag and keeps it
 * within a circle around the background. Touch callbacks come from the input UI manager's events.
 * Each move gives a direction in mCurrentAnalogVelocity and a strength from 0 to 1 in
 * mPowerPercentage. A touch end hides both images.
 */
using UnityEngine;

public class VALVONIXAnalogController : MonoBehaviour,IEnableTouch {

	public RectTransform mAnalogBackground;
	public RectTransform mAnalog;
	Vector2 mTouchBegan;
	Vector2 mTouchMoved;
	Vector2 mTouchUp;
	Vector2 mDeltaMove;
	eTouchStateType mTouchType;

	Vector2 mCurrentAnalogVelocity;
	float mPowerPercentage;

	/// <summary>
	/// Power is the knob offset times 0.01, so a radius of 1 allows a 100-unit offset.
	/// </summary>
	public float mRadius = 1f;

	void Awake(){
		
		// VALVONIXInputUIManager's instance must already exist when this Awake runs.
		VALVONIXSingletonClass<VALVONIXInputUIManager>.Instance.mTouchBeganUIEvent += touchBegan;
		VALVONIXSingletonClass<VALVONIXInputUIManager>.Instance.mTouchMoveUIEvent += touchMoved;
		VALVONIXSingletonClass<VALVONIXInputUIManager>.Instance.mTouchEndUIEvent += touchEnd;
	}
	// Use this for initialization
	void Start () {
		hideAnalog ();
	}

	void gameOver(bool value){
		hideAnalog ();
	}

	// Update is called once per frame
	void Update () {
		if(mTouchType == eTouchStateType.eTouchStateTypeMoved){
		}
	}

	public  void touchBegan (Vector2 pos)
	{
		enableAnalog(pos);
		mTouchBegan = pos;
		mTouchType = eTouchStateType.eTouchStateTypeBegan;
	}

	public  void touchMoved (Vector2 pos)
	{
		if(mTouchType != eTouchStateType.eTouchStateTypeMoved){
			mTouchType = eTouchStateType.eTouchStateTypeMoved;
		}
		mTouchMoved = pos;
		// mTouchBegan is overwritten at the end of this method, so the delta runs from the
		// previous move event.
		mDeltaMove = mTouchMoved - mTouchBegan;

		mAnalog.transform.Translate(mDeltaMove);

		Vector2 distanceVector = mAnalog.position - mAnalogBackground.position;
		float power = distanceVector.magnitude*0.01f;
		Vector2 normalizedVector = distanceVector.normalized;
		// With mRadius 1, a 150-unit offset gives power 1.5, so the knob is pulled back to 100
		// units along the same direction and the percentage clamps to 1.
		if(power > mRadius){
			mAnalog.transform.position = new Vector2(mAnalogBackground.position.x + normalizedVector.x * mRadius*100,mAnalogBackground.position.y + normalizedVector.y * mRadius*100);
		}

		// A quarter turn clockwise: dragging right, (1, 0), gives (0, -1).
		mCurrentAnalogVelocity = new Vector2(normalizedVector.y, (normalizedVector.x*-1));


		mPowerPercentage = Mathf.Clamp (((power)/mRadius), 0, 1);

		mTouchBegan = mTouchMoved;
	}

	public  void touchEnd (Vector2 pos)
	{
		mTouchType = eTouchStateType.eTouchStateTypeEnd;
		mTouchUp = pos;
		
		hideAnalog();
		mTouchType = eTouchStateType.eTouchStateTypeNone;
	}

	public void enableAnalog(Vector2 pos){
		mAnalogBackground.gameObject.SetActive(true);
		mAnalog.gameObject.SetActive(true);
		
		mAnalog.transform.localPosition = Vector3.zero;
		mAnalogBackground.anchoredPosition = pos;
	}

	public void hideAnalog(){
		mAnalogBackground.gameObject.SetActive(false);
		mAnalog.gameObject.SetActive(false);
	}
}
