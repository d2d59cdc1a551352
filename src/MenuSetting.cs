/*
 * Slides the _Target menu between two local x positions, toggling on each click.
 */
using UnityEngine;

public class MenuSetting : MonoBehaviour {

	public GameObject _Target;
	
	bool _open = false;
	
	Vector3 _pos0 = new Vector3(-45,0,0);
	Vector3 _pos1 = new Vector3(50,0,0);
	
	void Awake()
	{
	
		_Target.transform.localPosition = _pos0;
	}
	
	void OnClick()
	{
		_open = !_open;
	}
	
	void Update()
	{
	   
		if (!_open)
		{
			// With t = deltaTime*30, at 60 fps each frame covers half the remaining distance;
			// above t = 1 Lerp clamps and the menu snaps into place.
			_Target.transform.localPosition = Vector3.Lerp(_Target.transform.localPosition , _pos0, Time.deltaTime * 30);
		}
		else
		{          
			_Target.transform.localPosition = Vector3.Lerp(_Target.transform.localPosition , _pos1, Time.deltaTime * 30);
		}
	}
}
