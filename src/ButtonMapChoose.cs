/*
 * Forwards a click to ChooseMap.Choose with this button's configured ID.
 */
using UnityEngine;

public class ButtonMapChoose : MonoBehaviour {
	
	public string scene;
	
	public ChooseMap target;
	
	public MapChooseButtonType ID;
	
	protected void OnClick()
	{
		target.Choose(ID);
	}
}
