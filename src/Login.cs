using UnityEngine;

public class Login : UICheckbox {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only logs changes of the checkbox state.
    /// </summary>
    void OnActivate(bool isActive)
    {
        Debug.Log("isActive" + isActive);

    }
}
