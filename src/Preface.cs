/*
 * Scrolls this object upward at SCROLL_VEL units per second until its y minus its y scale reaches
 * the parent panel's y plus half the clip height. After that, once StaticTableData.ReadAllFile()
 * and LoadMain.ao.isDone both hold, it releases the table bundle and logs in.
 */
using UnityEngine;

public class Preface:MonoBehaviour {
	private UIPanel panel;
	const float SCROLL_VEL  = 50f;
	// Use this for initialization
	void Start () {
		panel = gameObject.transform.parent.GetComponent<UIPanel>();
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.localPosition.y - gameObject.transform.localScale.y < panel.gameObject.transform.localPosition.y + panel.clipRange.w/2){
			Vector3 v3 = gameObject.transform.localPosition;
			v3.y += SCROLL_VEL * Time.deltaTime;
			gameObject.transform.localPosition = v3;
		}
		else if(StaticTableData.ReadAllFile() && LoadMain.ao.isDone){
			StaticTableData.releaseBundle();
			DataManager.Get().m_nCurLoginType = 3;
			GameManager.Login();
		}
	}
}
