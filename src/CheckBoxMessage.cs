/*
 * Each checkbox stores its state, 1 or 0, in slot mType of the shared static mStar array.
 */
using UnityEngine;

public class CheckBoxMessage : MonoBehaviour {
	
	public int mType=0;
	public static int[] mStar = new int[5];
	void OnEnable()
	{
		
		Debug.Log ("ActorUIManager.mSiftType\tis " + ActorUIManager.mSiftType);
		// Enabling any instance resets all five slots. When mSiftType is 0 they are cleared and
		// the box is disabled; otherwise they are all set.
		if (ActorUIManager.mSiftType == 0) {
						gameObject.GetComponent<UICheckbox> ().SetDisale ();
						for (int i=0; i<5; i++) {
								mStar [i] = 0;
						}
				} else {
						for (int i=0; i<5; i++) {
								mStar [i] = 1;
						}
				}
	}

	void OnActivate(bool check)
	{
		if (check) {
			  mStar[mType] = 1;		
		}
		else{
			mStar[mType] = 0;
		}
	}
}
