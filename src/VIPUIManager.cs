/*
 * Fills the VIP screen. Init sets a summary label from the player's VIP level, then builds one
 * cell per level in VIPBoard. It reuses existing VIP0, VIP1 and later children, and clones the
 * last cell downward when there are too few. Awake must run before GetInstance returns anything
 * but null.
 */
using UnityEngine;
public class VIPUIManager : MonoBehaviour {
	private static VIPUIManager instance;
	private GameObject LblVIP;
	private static GameObject list;
	public GameObject VIPCamera;

	void Awake()
	{
		instance = this;
	}

	public static VIPUIManager GetInstance()
	{
		return instance;
	}
	
	public void Init()
	{
		GameObject VIPPanel = this.gameObject.transform.Find("Camera/Anchor/Panel").gameObject;
		// Both branches set the same text; the first only finds and caches the label. Below
		// VIPLevelCount the text shows current level, diamond requirement and next level in NGUI
		// [FFFFFF]...[-] colour tags; otherwise it shows the fixed top-level tips.
		if (LblVIP == null) {
						LblVIP = VIPPanel.transform.FindChild ("BG/LblVIP").gameObject;
						LblVIP.GetComponent<UILabel> ().text = GameData.VIPLevel < GameData.VIPLevelCount  
								? StaticTableData.GetTips (118001.ToString ()) 
								+ "[FFFFFF]" + StaticTableData.GetTips (118004.ToString ()) 
								+ GameData.VIPLevel + "[-]" 
								+ StaticTableData.GetTips (118002.ToString ()) 
								+ "[FFFFFF]" + GameData.VIPDiamondRequirement + "[-]" 
								+ StaticTableData.GetTips (118003.ToString ()) 
								+ "[FFFFFF]" + StaticTableData.GetTips (118004.ToString ()) 
								+ (GameData.VIPLevel + 1) + "[-]" 
								: StaticTableData.GetTips (118005.ToString ()) + StaticTableData.GetTips (118004.ToString ()) + StaticTableData.GetTips (118006.ToString ());
				} else {
						LblVIP.GetComponent<UILabel> ().text = GameData.VIPLevel < GameData.VIPLevelCount  
								? StaticTableData.GetTips (118001.ToString ()) 
								+ "[FFFFFF]" + StaticTableData.GetTips (118004.ToString ()) 
								+ GameData.VIPLevel + "[-]" 
								+ StaticTableData.GetTips (118002.ToString ()) 
								+ "[FFFFFF]" + GameData.VIPDiamondRequirement + "[-]" 
								+ StaticTableData.GetTips (118003.ToString ()) 
								+ "[FFFFFF]" + StaticTableData.GetTips (118004.ToString ()) 
								+ (GameData.VIPLevel + 1) + "[-]" 
								: StaticTableData.GetTips (118005.ToString ()) + StaticTableData.GetTips (118004.ToString ()) + StaticTableData.GetTips (118006.ToString ());
				}

		list = VIPPanel.transform.Find ("VIPBoard").gameObject;
		// Hiding the board recursively and then reactivating only the board leaves every cell
		// hidden. Cells in range are switched back on below, and cells past VIPLevelCount stay
		// hidden.
		list.SetActiveRecursively (false);
		list.active = true;
		for (int i = 0; i<GameData.VIPLevelCount; i++) {
			GameObject VIPCell;
			if(i<list.transform.childCount){
				VIPCell = list.transform.Find("VIP"+i).gameObject;
				VIPCell.SetActiveRecursively(true);
			}else{
				GameObject VIPCellP = list.transform.Find("VIP"+(i-1)).gameObject;
				VIPCell = (GameObject)GameObject.Instantiate(VIPCellP);
				VIPCell.transform.parent = list.transform;
				VIPCell.name= "VIP"+i;
				VIPCell.transform.localScale = VIPCellP.transform.localScale;
				// The clone sits one cell height below VIP(i-1), using that cell's collider as
				// fitted in the previous pass. For example, a height of 120 at scale 1 and y 0
				// puts the clone at y -120.
				VIPCell.transform.localPosition = new Vector3(VIPCellP.transform.localPosition.x, VIPCellP.transform.localPosition.y - ((BoxCollider)VIPCellP.collider).size.y*VIPCellP.transform.localScale.y, VIPCellP.transform.localPosition.z);
			}
			UILabel Title = VIPCell.transform.Find("Title").GetComponent<UILabel>();
			UILabel Content = VIPCell.transform.Find("Content").GetComponent<UILabel>();
			// Titles count from 1, so VIP0 shows level 1 and reads the VIP table with key "1".
			Title.text = StaticTableData.GetTips(118004)+(i+1);
			Content.text = "\n\n"+StaticTableData.Get_VIP_ForKey((i+1).ToString()).Get_StrValue_ForKey("VIPDescription")+"\n\n";
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(Content.transform);
			BoxCollider bc = (BoxCollider)VIPCell.collider;
			bc.center = new Vector3(b.center.x*Content.transform.localScale.x,b.center.y*Content.transform.localScale.y,b.center.z*Content.transform.localScale.z);
			// The collider takes the content label's bounds scaled by the label's local scale,
			// with zero depth.
			bc.size = new Vector3(b.size.x*Content.transform.localScale.x,b.size.y*Content.transform.localScale.y,0);
		}
	}
}
