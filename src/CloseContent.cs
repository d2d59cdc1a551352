/*
 * Closes a panel on click, using the parent object when pPanel is unset. For StrengPanel or
 * SUpdatePanel it first refreshes the equipment or skill page list.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CloseContent : MonoBehaviour {

	public GameObject pPanel = null;
	[SerializeField][HideInInspector] UIPanel panel = null;
	
	// Use this for initialization
	void Start () {
		
		if (pPanel == null) {
			
			pPanel = gameObject.transform.parent.gameObject;
			
		}
		
	}
	
	void OnClick () {

		// Clicks are ignored while an effect plays, while a tip is open or while a multi-step
		// level-up is running, and the panel stays open.
		if (ActorUIManager.isComEffectIng())
					return;
		
		if (TipsManager.isOpenTip ())
					return;
		
		if(EquipAddStarMsg.multiLevelUp)
			return;
	
		if (pPanel.name == "StrengPanel") {
			GameObject go23 = GameObject.Find("UI ROLE INFO/Camera/Anchor/ItemPanel/PanelClipEquip");
			if(null != go23)
			{
				MarkPageForData.getInstance().markPageForEquip();
				go23.GetComponent<PageContents>().initEquipList();
			
			}

		}
		if (pPanel.name == "SUpdatePanel") {
			GameObject go24 = GameObject.Find("UI ROLE INFO/Camera/Anchor/ItemPanel/PanelClipSkill");
				if(null != go24)
				{
					MarkPageForData.getInstance().markPageForSkill();
					go24.GetComponent<PageContents>().setPageContentsSkillShow();
				}
				
		}
		
		pPanel.SetActiveRecursively(false);
		
	}

}
