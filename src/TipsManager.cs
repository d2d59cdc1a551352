/*
 * Drives one shared modal tip dialog through static state. init finds the UI Tip camera and its
 * buttons. openTip or openMidTip fill the title and text, store the callbacks and show the camera.
 * A click on a button hides the camera and runs the stored callback. Both open methods call init
 * lazily while the camera is unset, so the first call needs the UI Tip hierarchy in the scene.
 */
using UnityEngine;

public class TipsManager : MonoBehaviour
{
	private static TipsManager _instance;
			
	private static ButtonSubmit _enSure;
	
	private static ButtonCancel _cancel;
	
	private static GameObject _camera;
	
	private static UILabel _title;
	
	private static UILabel _tips;
	
	private static bool _isOpen;
	
	private static GameObject _cancelObj;
	
	private static GameObject _midObj;
	
	private static GameObject _ensureObj;
		
	public Vector3 _startPos;

	public Vector3 _endPos;

	private float _startPressTime = 0;	
	
	public delegate void ButtonCancel();
	
	public delegate void ButtonSubmit();
	
	/// <summary>
	/// Adds a TipsManager to each of the three buttons when absent, so their OnClick runs on those
	/// instances and reaches the shared static fields.
	/// </summary>
	public static void init()
	{
		GameObject fparent = GameObject.Find("UI Tip").gameObject;
		if(fparent == null)
		{
			Debug.Log("fparent is null");
		}
		_camera = fparent.transform.FindChild("Camera").gameObject;
		GameObject parent = _camera.transform.FindChild("Anchor").gameObject;
		GameObject par = parent.transform.FindChild("Panel").gameObject;		
		_cancelObj = par.transform.FindChild("TButtonCancel").gameObject;
		if(_cancelObj.GetComponent<TipsManager>() == null)
		{
			_cancelObj.AddComponent<TipsManager>();
		}
		_ensureObj = par.transform.FindChild("TButtonEnsure").gameObject;
		if(_ensureObj.GetComponent<TipsManager>() == null)
		{
			_ensureObj.AddComponent<TipsManager>();
		}
		
		_midObj = par.transform.FindChild("TButtonMidEnsure").gameObject;
		if(_midObj.GetComponent<TipsManager>() == null)
		{
			_midObj.AddComponent<TipsManager>();
		}
		
		_title = par.transform.FindChild("Title").gameObject.GetComponent<UILabel>();
		
		_tips = par.transform.FindChild("Tip").gameObject.GetComponent<UILabel>();
	}


	
	/// <summary>
	/// Shows Cancel and Ensure and hides the middle button. A null title clears any previous title
	/// to an empty string.
	/// </summary>
	public static void openTip(string tip,string title = null, ButtonSubmit ensure = null, ButtonCancel canel = null)
	{
		if(_camera == null)
		{
			init();
		}	
		
		_cancelObj.SetActiveRecursively(true);
		
		_midObj.SetActiveRecursively(false);
		
		_ensureObj.SetActiveRecursively(true);
		
		_cancel = canel;
		
		_enSure = ensure;
		
		if(title != null)
		{
			_title.text = title;
		}else
		{
			_title.text = "";
		}
		
		_tips.text = tip;
		
		_isOpen = true;
		
		_camera.active = true;
	}
	
	/// <summary>
	/// Shows only the middle button, whose click also runs the stored ensure callback.
	/// </summary>
	public static void openMidTip(string tip,string title = null, ButtonSubmit ensure = null)
	{
		if(_camera == null)
		{
			init();
		}	
				
		_enSure = ensure;
		
		if(title != null)
		{
			_title.text = title;
		}else
		{
			_title.text = "";
		}
		
		_tips.text = tip;
		
		_isOpen = true;
		
		_camera.active = true;
		
		_cancelObj.SetActiveRecursively(false);
		
		_midObj.SetActiveRecursively(true);
		
		_ensureObj.SetActiveRecursively(false);
	}	
	
	/// <summary>
	/// Hides the dialog before running the callback, so a callback that opens a new tip leaves that
	/// tip visible. The branch is chosen by the clicked button's GameObject name.
	/// </summary>
	void OnClick()
	{
		_camera.active = false;
		
		_isOpen = false;
		
		if(gameObject.name == "TButtonEnsure")
		{
			if(_enSure != null)
			{
				_enSure();
			}
			return;
		}else if(gameObject.name == "TButtonCancel")
		{
			if(_cancel != null)
			{
				_cancel();
			}
			return;			
		}else if(gameObject.name == "TButtonMidEnsure")
		{
			if(_enSure != null)
			{
				_enSure();
			}
			return;			
		}
	}
	
	public static bool isOpenTip()
	{
		return _isOpen;
	}		
}
