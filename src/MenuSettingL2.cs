/*
 * Same sliding menu as MenuSetting, but it toggles when the press is released rather than on
 * click.
 */
using UnityEngine;

public class MenuSettingL2 : MonoBehaviour {
	
	public GameObject _Target;
	
	bool _open = false;
	
	Vector3 _pos0 = new Vector3(-45,0,0);
	Vector3 _pos1 = new Vector3(50,0,0);
	
	void Awake()
	{
		
		_Target.transform.localPosition = _pos0;
	}
	
	void OnPress(bool ispress)
	{
		// A press-down is ignored, so one full tap toggles once.
		if(!ispress)_open = !_open;
	}
	
	void Update()
	{
		
		if (!_open)
		{
			_Target.transform.localPosition = Vector3.Lerp(_Target.transform.localPosition , _pos0, Time.deltaTime * 30);
		}
		else
		{          
			_Target.transform.localPosition = Vector3.Lerp(_Target.transform.localPosition , _pos1, Time.deltaTime * 30);
		}
	}
}
