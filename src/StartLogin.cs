using UnityEngine;

public class StartLogin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		TipsManager.init();
		LoginManager.getInstacne ().initGameObject ();	
		DataManager.Get().GetGameCenterInfo();
	}
	
}
