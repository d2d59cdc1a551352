using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shared buff list that is drawn as icon grids under each team mate's portrait in the adventure
/// UI, using Mate0's first BuffSet icon as the template.
/// </summary>
public class TileBuff {
	public static TileBuff tileBuff;
	public ArrayList buffList = new ArrayList();
	private int mateNum;
	private const int rowWidth = 5;
	private GameObject buffSet, buff;
	private GameObject PanelTeam = null;
	
	private GameObject UIAdventure = null;
	
	/// <summary>
	/// Creates the single instance on first use.
	/// </summary>
	public static TileBuff Get() {
        if (tileBuff == null)
            tileBuff = new TileBuff();
        return tileBuff;
    }
	
	/// <summary>
	/// A buff already present is removed and added again, so the latest one moves to the end of the
	/// list.
	/// </summary>
	public void AddBuff(string buff) {
		if(buffList != null && buffList.Contains(buff)) {
			buffList.Remove(buff);
		}
		buffList.Add(buff);
		UpdateBuff();
	}
	
	/// <summary>
	/// When the list is empty it is filled from GameData's blessing, positive buff and negative
	/// debuff; every team mate then shows one icon per entry.
	/// </summary>
	public void UpdateBuff() {
		
		
		if (buffList.Count < 1) {
			if (GameData.IsBlessed) {
				buffList.Add("Angel");
			}
			if (GameData.Buff != null && GameData.Buff.mValue > 0) {
				buffList.Add("Buff");
			}
			if (GameData.Debuff != null && GameData.Debuff.mValue < 0) {
				buffList.Add("Debuff");
			}
		}
		
		if (buffList.Count > 0) {
			UIAdventure = GameObject.Find("UIAdventure");
			// These paths must exist once the list is not empty, or the lookups throw.
			PanelTeam = UIAdventure.transform.FindChild("Camera/AnchorTopLeft/PanelTeam").gameObject;
			buffSet = PanelTeam.transform.FindChild("Mate0/BuffSet").gameObject;
			buff = buffSet.transform.GetChild(0).gameObject;
			
			mateNum = GameData.teamCountL;
			buffSet.SetActiveRecursively(true);
			buff.SetActiveRecursively(true);
			// Mates without a BuffSet receive a copy of Mate0's, placed at the same local position
			// and scale.
			for (int i=0;i<mateNum;i++) {
				Transform tmpMate =  PanelTeam.transform.FindChild("Mate"+i);
				if (tmpMate.transform.FindChild("BuffSet") == null) {
					GameObject tmpBuffSet = (GameObject)Object.Instantiate(buffSet);
					tmpBuffSet.name = "BuffSet";
					tmpBuffSet.transform.parent = tmpMate;
					tmpBuffSet.transform.localPosition = buffSet.transform.localPosition;
					tmpBuffSet.transform.localScale = buffSet.transform.localScale;
				}
				Transform tmpTransform = tmpMate.transform.FindChild("BuffSet");
				int buffLen = buffList.Count;
				int tmpChildCount = tmpTransform.GetChildCount();
				// Icons are only added, never removed; extra old icons are hidden after renaming.
				if ( buffLen > tmpChildCount) {
					for (int j = 0; j < buffLen - tmpChildCount; j++) {
						int serial = j + tmpChildCount + 1;
						// Maps the 1-based serial to a five-wide grid: serial 7 gives row 2,
						// column 2, at (0.21, -0.12); serial 5 gives row 1, column 5.
						int row = serial % rowWidth == 0 ? serial / rowWidth : serial / rowWidth + 1;
                        int column = serial % rowWidth == 0 ? rowWidth : serial % rowWidth;
                        GameObject buffClone = Object.Instantiate(buff) as GameObject;
						
						buffClone.transform.parent = tmpTransform;
						buffClone.transform.localPosition  = new Vector3(0.05f + 0.16f * (column - 1),0.04f - 0.16f * (row - 1),0);
	                    buffClone.transform.localScale = buff.transform.localScale;
					}
				}
				
				// The first buffLen icons take the list's names and sprites in order; the later
				// loop hides any icons left over.
				for(int k = 0; k < buffLen; k++ ) {
					
					tmpTransform.GetChild(k).gameObject.name = "buff_" + buffList[k].ToString();
					tmpTransform.GetChild(k).GetComponent<UISprite>().spriteName = buffList[k].ToString();
					tmpTransform.GetChild(k).gameObject.SetActiveRecursively(true);
				}
				for (int k = buffLen; k < tmpTransform.GetChildCount(); k++) {
					tmpTransform.GetChild(k).gameObject.SetActiveRecursively(false);
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Empties the list; the next UpdateBuff refills it from GameData.
	/// </summary>
	public void ClearBuff() {
		buffList.Clear();
	}
	
}
