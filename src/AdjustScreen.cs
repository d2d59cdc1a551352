using UnityEngine;

/// <summary>
/// This class is to Adjust adjust your game object according to camera resolution
/// </summary>
public class AdjustScreen : MonoBehaviour {
	
	/// <summary>
	/// function type that you want to use
	/// </summary>
	public enum Function { 
		
		/// <summary>
		/// Adjust base on minima
		/// </summary>
		BaseOnMinima, 
		
		/// <summary>
		/// Adjust base on maxima
		/// </summary>
		BaseOnMaxima, 
		
		/// <summary>
		/// Fill screen
		/// </summary>
		FillScreen 
			 
			};
	
	/// <summary>
	/// Screen properties for pc platform
	/// </summary>
	private const int screenWidthBase = 960;
	
	/// <summary>
	/// Screen properties for pc platform
	/// </summary>
	private const int screenHeightBase = 640;
	
	/// <summary>
	/// The function 
	/// </summary>
	public Function function;
	// Use this for initialization
	void Start () {
	
		float fScale = 0;
		
		switch (function)
		{
		case Function.BaseOnMinima:
			// Minima keeps the 960×640 layout inside the screen. For example, 1920×1080 gives
			// min(2, 1.6875) = 1.6875.
			fScale = Mathf.Min(Screen.width/(float)screenWidthBase,Screen.height/(float)screenHeightBase);
			
			// This multiplies the existing scale once, in Start.
			this.gameObject.transform.localScale *= fScale;
			break;
		
		case Function.BaseOnMaxima:
			
			// Maxima covers the screen, so 1920×1080 gives 2 and some edges fall off screen.
			fScale = Mathf.Max(Screen.width/(float)screenWidthBase,Screen.height/(float)screenHeightBase);

			this.gameObject.transform.localScale *= fScale;
			break;
		
		case Function.FillScreen:
			
			Vector3 vec = this.gameObject.transform.localScale;
			
			// Each axis is scaled separately, so a different aspect ratio stretches the object.
			vec.x = vec.x * (Screen.width/(float)screenWidthBase);
			vec.y = vec.y *(Screen.height/ (float)screenHeightBase);

			this.gameObject.transform.localScale = vec;

			break;	
			
			
		}
	}
	

}
