/*
 * The fight's skip button. On wake it styles the sprite and label of its Background and Label
 * children, looking up the label only when Background exists. A click calls Skip on the game
 * manager's current fight.
 */
using UnityEngine;

public class ButtonFightSkip : MonoBehaviour 
{
	
	private UILabel LSkip;
	
	private UISprite spSkip;
	
	void Awake() 
	{	
		
		Transform child = transform.FindChild("Background");
		if(child != null)
			spSkip = child.GetComponent<UISprite>();
		
		if(child!=null)
			child = transform.FindChild("Label");
		if(child!=null)
			LSkip= child.GetComponent<UILabel>();
		if(spSkip != null)
			spSkip.spriteName="ButtonUp";

		if(LSkip != null)
		{
			LSkip.text = StaticTableData.GetTips(103080.ToString());
			LSkip.color = new Color(0.99f, 0.6f, 0f, 1f);
		}
	}
	
	void OnClick()
	{
		GameManager.m_Fight.Skip();
	}
}
