/*
 * Toggles the log box between folded and expanded sizes by a whole-number factor. Expand stretches
 * each scalable object's height, lifts the movable objects by a precomputed offset, multiplies the
 * label's line count and passes it to Log before redrawing. Fold undoes each of those steps by the
 * same amounts. The box starts folded, and each press-down flips it.
 */
using UnityEngine;

public class BtnScaleLogBox : MonoBehaviour {
	public int mIntScaleTimeU3D;
	public GameObject[] mObjScaleablesU3D;
	public GameObject[] mObjMovablesU3D;
	public UILabel mUIMainLabelU3D;
	
	/// <summary>
	/// Start measures the offset from the current scale, so the scene must begin in the folded
	/// layout.
	/// </summary>
	bool mIsFolded = true;
	float mFOffset;
	public UISprite mPressBtn;
	
	void Start () {
		// Height gained by the first scalable: a y scale of 40 with factor 3 gives 40*2 = 80, so
		// the movables rise by exactly that much.
		mFOffset = mObjScaleablesU3D[0].transform.localScale.y*(mIntScaleTimeU3D-1);
	}
	
	void Expand() {
		mPressBtn.spriteName = "MapReduce";
		mIsFolded = false;
		foreach(GameObject elem in mObjScaleablesU3D){
			elem.transform.localScale = new Vector3(elem.transform.localScale.x, 
				elem.transform.localScale.y*mIntScaleTimeU3D, 
				elem.transform.localScale.z);
		}
		foreach(GameObject elem in mObjMovablesU3D){
			elem.transform.localPosition = new Vector3(elem.transform.localPosition.x, 
				elem.transform.localPosition.y+mFOffset,
				elem.transform.localPosition.z);
		}
		mUIMainLabelU3D.maxLineCount *= mIntScaleTimeU3D;
		// Log gets the new count before GetUserLog, so the text is built for the new line count.
		Log.SetLineCount(mUIMainLabelU3D.maxLineCount);
		mUIMainLabelU3D.text = Log.GetUserLog();
	}
	
	void Fold() {
		mPressBtn.spriteName = "MapAdd";
		mIsFolded = true;
		foreach(GameObject elem in mObjScaleablesU3D){
			elem.transform.localScale = new Vector3(elem.transform.localScale.x,
				elem.transform.localScale.y/mIntScaleTimeU3D,
				elem.transform.localScale.z);
		}
		foreach(GameObject elem in mObjMovablesU3D){
			elem.transform.localPosition = new Vector3(elem.transform.localPosition.x,
				elem.transform.localPosition.y-mFOffset,
				elem.transform.localPosition.z);
		}
		// Integer division restores the old count because Expand multiplied by the same factor,
		// e.g. 5*3 = 15, then 15/3 = 5.
		mUIMainLabelU3D.maxLineCount /= mIntScaleTimeU3D;
		Log.SetLineCount(mUIMainLabelU3D.maxLineCount);
		mUIMainLabelU3D.text = Log.GetUserLog();
	}
	
	void OnPress(bool isPressed) {
		if (isPressed) {
			if (mIsFolded) {
				Expand();
			} else {
				Fold();
			}
		}
	}
}
