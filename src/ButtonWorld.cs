using UnityEngine;

public class ButtonWorld : MonoBehaviour
{
	public MapWorldManage target;
	
	public UiType ID;

	public int Task;
	
	public build dependedBuilding; // 需求建筑
	
	public Vector3 _startPos;
	public Vector3 _endPos;
	
	protected void OnClick()
	{
		GameScript.CheckButtonWaited(name);
		// build.None means the button has no required building. Otherwise the building's int
		// value, as a string, must be a key in buildingActivity.
		if ((dependedBuilding == build.None || MapWorldManage.buildingActivity.ContainsKey(((int)(dependedBuilding)).ToString())))
		{
			// While another UI is open, the click is ignored without a tip.
			if (GameManager.isOpenUI())
			{
				return;
			}

			target.choose(ID,this.Task);
		}
		else
		{
			TipsManager.openMidTip( StaticTableData.GetTips( "101053" ), string.Empty, null );
		}
	}
}
