using UnityEngine;

public class StartStore : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        // Builds the gift list when this object starts.
        GiftManager.getInstacne().initGiftObject();
    }
	
	// Update is called once per frame
	void Update () {

	}
}
