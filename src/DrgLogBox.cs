using UnityEngine;

public class DrgLogBox : MonoBehaviour {
	public UILabel mUIMainLabelU3D;
	
	float mFOffsetYSum = 0.0f;
	
	/// <summary>
	/// Pages the log up or down as the drag distance accumulates.
	/// </summary>
	/// <param name='offset'>
	/// Offset.
	/// </param>
	void OnDrag(Vector2 offset) {
		mFOffsetYSum += offset.y;
		// Each 30 units of drag turn one page; the remainder carries over, so a slow drag still
		// pages.
		if (mFOffsetYSum >= 30.0f) {
			Log.SetPageUp();
			mUIMainLabelU3D.text = Log.GetUserLog();
			mFOffsetYSum -= 30.0f;
		} else if (mFOffsetYSum <= -30.0f) {
			Log.SetPageDown();
			mUIMainLabelU3D.text = Log.GetUserLog();
			mFOffsetYSum += 30.0f;
		}
	}
	
	/// <summary>
	/// Raises the press event.
	/// </summary>
	/// <param name='isPress'>
	/// Is press.
	/// </param>
	void OnPress(bool isPress) {
		// Cleared on release, so a leftover distance doesn't count toward the next drag.
		if (!isPress) {
			mFOffsetYSum = 0;
		}
	}
}
