/*
 * Caches the totem panel's labels, icons and prices for each slot in static arrays at Start. While
 * its camera is active, it refreshes the three countdown labels from TotemDataManger and
 * periodically asks for a store update. InitTotemUIObjs needs Start to have run, and for each slot
 * it picks whether the label or the icon and price show.
 */
using UnityEngine;

public class TotemUIManager : MonoBehaviour {
	public static UILabel[] LabelS_Time = new UILabel[3];
	public static GameObject[] objIcon = new GameObject[3];
	public static GameObject[] objPrice = new GameObject[3];
	public static GameObject[] objLabel = new GameObject[3];
	public	float	_time;
	public static GameObject thisCamera;
	public static UIPanel mainPanel;
	public static UILabel Label_ReCount;
	static int count = 0;
	
	// Use this for initialization
	void Start () {
		thisCamera = GameObject.Find("UI CardPlant").transform.Find("Camera").gameObject;
		mainPanel = thisCamera.transform.Find("Anchor/Panel").GetComponent<UIPanel>();
		string[] s = {"EquipExtractDiaL", "EquipExtractDiaM", "EquipExtractDiaH"};
		for(int i = 0; i < LabelS_Time.Length; i++){
			objLabel[i] = mainPanel.transform.Find("Label" + (i + 1)).gameObject;
			objIcon[i] = mainPanel.transform.Find("Icon" + (i + 1)).gameObject;
			objPrice[i] = mainPanel.transform.Find("Price" + (i + 1)).gameObject;
			// Price text comes from the config rows EquipExtractDiaL, M and H, in slot order.
			objPrice[i].GetComponent<UILabel>().text = StaticTableData.Get_Config_ForKey(s[i]).Get_StrValue_ForKey("Value");
			LabelS_Time[i] = mainPanel.transform.Find("Time_v" + (i + 1)).gameObject.GetComponent<UILabel>();
		}
		Label_ReCount = mainPanel.transform.Find("ReCount_v").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if(thisCamera != null && !thisCamera.active) return;
		// Counts frames, not time. A count of 0 passes both checks, so the first active frame
		// refreshes the labels and sends the request. After that, labels refresh about every 30
		// frames and the request goes out every 800.
		if(count % 30 == 0){
			for(int i = 0; i < LabelS_Time.Length; i++){
				LabelS_Time[i].text = TotemDataManger.Get().getUpdateTime(i);
			}
		}
		if(count % 800 == 0){
			_time = Time.time;
			StoreMsgLogic.Get().sendStoreUpdateMsg();
			count = 0;
		}
		count++;
	}
	public static void InitTotemUIObjs(){
		for(int i = 0; i < LabelS_Time.Length; i++){
			// A zero start time shows the label, except for slot 0 with ReCount 0, which shows
			// icon and price like a running slot.
			if(TotemDataManger.Get()._updateStartTimeS[i] == 0){
				if(i == 0 && TotemDataManger.Get().ReCount == 0){
					objLabel[i].SetActiveRecursively(false);
					objIcon[i].SetActiveRecursively(true);
					objPrice[i].SetActiveRecursively(true);
				}else{
					objIcon[i].SetActiveRecursively(false);
					objPrice[i].SetActiveRecursively(false);
					objLabel[i].SetActiveRecursively(true);
				}
			}else{
				objLabel[i].SetActiveRecursively(false);
				objIcon[i].SetActiveRecursively(true);
				objPrice[i].SetActiveRecursively(true);
			}
			Label_ReCount.text = TotemDataManger.Get().ReCount + "";
		}
		mainPanel.Refresh();
	}
}
