/*
 * Toggles fight playback between normal and double speed. Each press flips the fight's
 * speedAnimation between 1 and 2 and copies it into Time.timeScale, which scales all time-driven
 * updates. It also rewrites the label's text and color from the tips table.
 */
using UnityEngine;

public class ButtonFightSpeed : MonoBehaviour 
{
	public Fight mFight;
		
	private Transform transFightSpeed;

	private UILabel LSpeed;	
	

	void Awake() 
	{
		transFightSpeed = transform.FindChild("Label");
		if(transFightSpeed != null){
			LSpeed  = transFightSpeed.GetComponent<UILabel>();
			if(LSpeed != null)
			{
				if(mFight.speedAnimation ==1) {
					LSpeed.text = StaticTableData.GetTips(102069.ToString());
					LSpeed.color = new Color(0.99f, 0.6f, 0f, 1f);
				}else {
					LSpeed.text = StaticTableData.GetTips(103081.ToString());
					LSpeed.color = new Color(1f, 0.3f, 0.16f);
				}
			}
		}		
	}	
	
	/// <summary>
	/// Acts only on press-down (b true), so releasing the button does not toggle back. A missing
	/// label skips the text update, but the speed still changes.
	/// </summary>
	protected void OnPress(bool b) 
	{	
		if(b == true && mFight != null)
		{
			if(mFight.speedAnimation ==1) 
			{				
				mFight.speedAnimation =2;
				
				Time.timeScale = mFight.speedAnimation;

				if(LSpeed != null)
				{
					LSpeed.text = StaticTableData.GetTips(102069.ToString());
					LSpeed.color = new Color(0.99f, 0.6f, 0f, 1f);
				}
			}
			else 
			{				
				mFight.speedAnimation =1;

				Time.timeScale = mFight.speedAnimation;

				if(LSpeed != null)
				{
					LSpeed.text = StaticTableData.GetTips(103081.ToString());
					LSpeed.color = new Color(1f, 0.3f, 0.16f);
				}
			}
		}
		
	}
			
}
