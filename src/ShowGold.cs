/*
 * On Start, hands its gold and diamond labels to GameManager's static fields.
 */
using UnityEngine;

public class ShowGold : MonoBehaviour {
	public UILabel gold;
	public UILabel diamond;
	// Use this for initialization
	void Start () {
		GameManager.mGold = gold;
		GameManager.mDiamond = diamond;
	}
	
}
