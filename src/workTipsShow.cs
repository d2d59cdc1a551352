/*
 * Fills fixed UI labels with tip text when the scene starts. It finds the UIAdventure, UIItem,
 * UIMagicDice and UIResult roots by name, walks fixed child paths under each one, and sets each
 * UILabel's text from StaticTableData.GetTips with a numeric tip ID. Under UIItem it fills the
 * PanelAngelBlessing and PanelHealingPotion panels. Under UIMagicDice it fills one Panel, and
 * under UIResult the win and lose screens.
 */
using UnityEngine;

public class workTipsShow : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		//文本1 文本ID 101062
		GameObject UIAdventure = GameObject.Find("UIAdventure");
		// GameObject.Find only finds active objects, and FindChild returns null for a missing
		// name. So every root and child on these paths must exist when Start runs, or the next
		// member access throws NullReferenceException.
		GameObject UIAdventureOne = UIAdventure.transform.FindChild("Camera").gameObject;
		GameObject UIAdventureTwo = UIAdventureOne.transform.FindChild("AnchorBottomLeft").gameObject;
		GameObject UIAdventurePanel = UIAdventureTwo.transform.FindChild("Panel").gameObject;
		GameObject UIAdventure_lwlft = UIAdventurePanel.transform.FindChild("world resource").gameObject;
		// A slash-separated name walks down several levels in one call, so "Button0/Label" reaches
		// the Label under Button0.
		UILabel Txtlab = UIAdventure_lwlft.transform.FindChild("Button0/Label").gameObject.GetComponent<UILabel>();
		// 101062.ToString() yields "101062", the same key as the string literals passed on later
		// lines.
		Txtlab.text = StaticTableData.GetTips(101062.ToString());
			
		//文本2 文本ID 101009
		GameObject UIItemback = GameObject.Find("UIItem");
		GameObject UIItembackOne = UIItemback.transform.FindChild("Camera").gameObject;
		GameObject UIItembackTwo = UIItembackOne.transform.FindChild("Anchor").gameObject;
		// UIItembackTwo is kept because PanelHealingPotion, further down, is found under the same
		// Anchor.
		GameObject UIItembackThree = UIItembackTwo.transform.FindChild("PanelAngelBlessing").gameObject;
		Txtlab = UIItembackThree.transform.FindChild("BtnCancel/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101009.ToString());
		
		//文本3 文本ID 101008
		Txtlab = UIItembackThree.transform.FindChild("BtnOkey/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101008.ToString());
	
		//文本4 文本ID 103074
		GameObject UIItemPanle1 = UIItembackThree.transform.FindChild ("LblTitle").gameObject;
		Txtlab = UIItemPanle1.gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips("103074");
			
		//文本6 文本ID 103076
		GameObject UIItemPanle2 = UIItembackThree.transform.FindChild ("LblTitleRemain").gameObject;
		Txtlab = UIItemPanle2.gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips("103076");
			
			
		//文本2 文本ID 101009
		GameObject UIItembackTxtThree = UIItembackTwo.transform.FindChild("PanelHealingPotion").gameObject;
		Txtlab = UIItembackTxtThree.transform.FindChild("BtnCancel/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101009.ToString());

		//文本3 文本ID 101008
		Txtlab = UIItembackTxtThree.transform.FindChild("BtnOkey/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101008.ToString());

		//文本4 文本ID 103075
		GameObject UIItemPanle3 = UIItembackTxtThree.transform.FindChild ("LblTitle").gameObject;
		Txtlab = UIItemPanle3.gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips("103075");

		//文本6 文本ID 103076
		GameObject UIItemPanle4 = UIItembackTxtThree.transform.FindChild ("LblTitleRemain").gameObject;
		Txtlab = UIItemPanle4.gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips("103076");
			
			
		//文本2 文本ID 101009
		GameObject UIMagicDiceback = GameObject.Find("UIMagicDice");
		GameObject UIMagicDicebackOne = UIMagicDiceback.transform.FindChild("Camera").gameObject;
		GameObject UIMagicDicebackTwo = UIMagicDicebackOne.transform.FindChild("Anchor").gameObject;
		// The dice panel uses the same child names as the item panels but has its own title IDs,
		// 103073 and 103093.
		GameObject UIMagicDicebackThr = UIMagicDicebackTwo.transform.FindChild("Panel").gameObject;
		Txtlab = UIMagicDicebackThr.transform.FindChild("BtnCancel/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101009.ToString());

		//文本3 文本ID 101008
		Txtlab = UIMagicDicebackThr.transform.FindChild("BtnOkey/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101008.ToString());

		//文本4 文本ID 103073
		GameObject UIMagicDicebackPanle1 = UIMagicDicebackThr.transform.FindChild ("LblTitle").gameObject;
		Txtlab = UIMagicDicebackPanle1.gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips("103073");

		//文本6 文本ID 103093
		GameObject UIMagicDicebackPanle2 = UIMagicDicebackThr.transform.FindChild ("LblTitleRemain").gameObject;
		Txtlab = UIMagicDicebackPanle2.gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips("103093");

			
		//文本107
		GameObject UIResultback = GameObject.Find("UIResult");
		GameObject UIResultlwlft_One = UIResultback.transform.FindChild("Camera").gameObject;
		GameObject UIResultlwlft_Two = UIResultlwlft_One.transform.FindChild("Anchor").gameObject;
		GameObject UIResultlwlft = UIResultlwlft_Two.transform.FindChild("Panel").gameObject;
		// The lose-screen node is looked up first and kept, because three more labels beneath it
		// are filled after the win button.
		GameObject UIResultlosetwlft = UIResultlwlft.transform.FindChild("lose/1400100079/jiesuanjiemian").gameObject;
		// The win and lose confirm buttons both show tip 101008, the same text as the OK buttons
		// above.
		Txtlab = UIResultlwlft.transform.FindChild("win/1400100080/jiesuanjiemian/BtnComfirm/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101008.ToString());
			
		//文本102
		Txtlab = UIResultlosetwlft.transform.FindChild("BtnComfirm/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(101008.ToString());

		//文本103
		Txtlab = UIResultlosetwlft.transform.FindChild("btnComposeSkill/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(103097.ToString());

		//文本104
		Txtlab = UIResultlosetwlft.transform.FindChild("btnConscribeRole/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(103098.ToString());

		//文本105
		Txtlab = UIResultlosetwlft.transform.FindChild("btnStrengthenEquip/Label").gameObject.GetComponent<UILabel>();
		Txtlab.text = StaticTableData.GetTips(103099.ToString());
			
			
		// Camera/Anchor reaches the same nodes as UIItembackTwo and UIMagicDicebackTwo above; here
		// they are looked up again by name to fill the description labels.
		GameObject UIItem = GameObject.Find("UIItem").transform.FindChild("Camera/Anchor").gameObject;
		GameObject UIMagicDice = GameObject.Find("UIMagicDice").transform.FindChild("Camera/Anchor").gameObject;
			
		UILabel ULab = UIItem.transform.FindChild("PanelAngelBlessing/LblDescription").GetComponent<UILabel>();
		ULab.text = StaticTableData.GetTips(103005.ToString());
																									 
		ULab = UIItem.transform.FindChild("PanelHealingPotion/LblDescription").GetComponent<UILabel>();
		ULab.text = StaticTableData.GetTips(103004.ToString());
			
		// Each description gets its own ID: 103005 for angel blessing, 103004 for healing potion
		// and 103003 for the dice panel.
		ULab = UIMagicDice.transform.FindChild("Panel/LblDescription").GetComponent<UILabel>();
		ULab.text = StaticTableData.GetTips(103003.ToString());
	}
}
