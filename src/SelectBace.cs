/*
 * Base class for card pickers: subclasses override both reveal hooks, and every picker shares the
 * static flag.
 */
using UnityEngine;

public class SelectBace : MonoBehaviour {
	
	public static bool isCloseSelectCardBtn = false;
	
	public virtual void OpenChooseCard(int Index){
		// 由子类实现
	}

	public virtual void OpenOtherCard(int Index){
		// 由子类实现
	}
}
