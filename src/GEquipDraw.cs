/*
 * Scrolls a popup message upward, then hides it. ChangeState sets the text and starts the scroll,
 * and Update moves the label and, when it finishes, calls sendUpgradeStarMsg while more upgrade
 * steps remain. The state is static, so one popup is shared, and Start must run before
 * ChangeState.
 */
using UnityEngine;

public class GEquipDraw : MonoBehaviour
{
	private const float scrollVelocityBase = 0.3f;
	
	static float scale;
	
	static GameObject objPopUp;
	static UILabel lblPopUp;
	
	public static bool mStartAni = false;
	public static int mUpTick = 0;
	
	// Use this for initialization
	void Start () 
	{
		// The scale is screen height divided by 640, so on a 1280-pixel screen both the speed and
		// the end height double.
		scale = Screen.height / 640f;
		objPopUp = GameObject.Find("UI PopUp");		
		objPopUp = objPopUp.transform.Find("Camera").gameObject;
		lblPopUp = objPopUp.transform.Find("Anchor/Panel/Label").GetComponent<UILabel>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mStartAni)
		{
			lblPopUp.transform.Translate(0,scrollVelocityBase*scale*Time.deltaTime,0,Space.Self);
			if(lblPopUp.gameObject.transform.localPosition.y > 150 * scale)
			{
				lblPopUp.gameObject.transform.localPosition = Vector3.zero;
				objPopUp.SetActiveRecursively(false);
				mStartAni = false;
				// With LevelUpCount at 3, two more sends follow (3 to 2, then 2 to 1). At 1 the
				// count resets to 10 and the chain ends.
				if(EquipAddStarMsg.multiLevelUp && EquipAddStarMsg.LevelUpCount > 1)
				{
					EquipAddStarMsg.LevelUpCount--;
					
					Debug.Log("LevelUpCount "+EquipAddStarMsg.LevelUpCount);
					EquipMsgLogic.Get().sendUpgradeStarMsg();
				}
				else
				{
					EquipAddStarMsg.LevelUpCount = 10;
					EquipAddStarMsg.multiLevelUp = false;
				}
				
			}
		}
	}


	public static void ChangeState(string str)
	{
		lblPopUp.text = str;
		objPopUp.SetActiveRecursively(true);
		mStartAni = true;
	}
	
	public static void resetData()
	{
		lblPopUp.gameObject.transform.localPosition = Vector3.zero;
		objPopUp.SetActiveRecursively(false);
		mStartAni = false;
	}
}
