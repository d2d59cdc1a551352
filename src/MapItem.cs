/*
 * A map tile that registers itself with GameManager on Start. SetItem(true) shows its Sprite
 * child, hides its Close child and enables its tk2dButton, and SetItem(false) does the reverse.
 */
using UnityEngine;

public class MapItem : MonoBehaviour {
	public build m_Build;
	private GameObject mClose;
	private GameObject mAnimation;
	// Use this for initialization
	void Start () {
		mClose = this.transform.FindChild("Close").gameObject;
		mAnimation = this.transform.FindChild("Sprite").gameObject;
		GameManager.RegisterMapItem(this);
	}
	
	public void SetItem(bool b)
	{
		if(mClose != null)
		{
            mClose.gameObject.active = !b;
		}
		if(mAnimation != null)
		{
            mAnimation.gameObject.active = b;
		}
		if(this.gameObject.GetComponent<tk2dButton>() != null)
		{
			this.gameObject.GetComponent<tk2dButton>().enabled = b;
		}
	}
}
