/*
 * Toggles the treasure-selection screen's input and camera, and lets callers choose which backpack
 * to list before the screen refreshes its display.
 */
using UnityEngine;

public class EnableSelectTreasure : EnableBase {
    public Camera show;
    public UICamera input;
	public SelectTreasure_Script SelectTreasure;

    /// <summary>
    /// 初始化使用哪一个背包的数据
    /// </summary>
    /// <param name="aIsDiamond">如果为true是现实钻石背包,else为显示正常背包(官方天赋的10个宝物,第一个为白色的1级宝物,后边的为钻石背包里的).</param>
    public void InitTreasure(bool aIsDiamond)
    {
        if (SelectTreasure != null)
            SelectTreasure.InitSelectTreasureScript(aIsDiamond);
    }
	
	/// <summary>
	/// Input and camera take the same flag; the display refresh runs last, after the camera is
	/// active.
	/// </summary>
	public override void Set_Show(bool b) {
        if (input != null) {
            input.enabled = b;
        }
        if (show != null) {
            show.gameObject.active =b;
        }
		
		//选取时,显示Treaure界面.
        if (b && SelectTreasure != null) {
            SelectTreasure.initUIShow();
		}
	}
	
	public override void Set_Input(bool b)  {
	}
}
