/*
 * Releasing the AnyKeyCardPlant button closes the plant success panel.
 */
using UnityEngine;

public class PlantUIButton : ButtonParent {
	
	public override void myPress(bool isPress)
	{
		if(!isPress && gameObject.name == "AnyKeyCardPlant")
		{
			PlantUIManager.closeSuccessPlane();
		}
	}
	
}
