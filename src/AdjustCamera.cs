using UnityEngine;

public class AdjustCamera : MonoBehaviour {
	
	/// <summary>
	/// Camera
	/// </summary>
	public Camera curCamera ;
	
	// Use this for initialization
	void Start () {
	
		Vector3 vec = this.gameObject.transform.localScale;
		Debug.Log("aspect->"+this.curCamera.aspect);
		// Width is height times aspect, so y 2 at aspect 1.5 gives x 3. This runs once, in Start.
		vec.x = vec.y * this.curCamera.aspect;
		this.gameObject.transform.localScale = vec;
		
	}
	
}//end AdjustCamera class definition
