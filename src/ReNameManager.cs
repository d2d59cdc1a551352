/*
 * Manages the rename panel through a lazily created instance. On first use, openReName finds and
 * wires the "UI Rename" objects and caches the camera and the input label, then shows the panel
 * with an empty input. checkRenameInput strips a trailing '|' and runs isSubmitInput, which
 * rejects empty, over-long or disallowed names with a tip.
 */
using UnityEngine;

public class ReNameManager 
{
	static ReNameManager _instance;
	/// <summary>
	/// This field is static while the instance is created lazily, and only initGameObject sets it,
	/// so closeRename needs openReName to have run first.
	/// </summary>
	public static GameObject _renameCamera;
	public UILabel _renameInput;
	
	
	public static ReNameManager getInstance ()
	{
		if(_instance == null)
		{
			_instance = new ReNameManager();
		}
		return _instance;
	}
	
	
	public void initGameObject ()
	{
		GameObject renamePanel = GameObject.Find("UI Rename");
		// Each child on the path Camera/Anchor/Panel must exist; a missing one leaves nothing to
		// read gameObject from, and the call throws.
		GameObject renameCamera = renamePanel.transform.FindChild("Camera").gameObject;
		GameObject rAnchor = renameCamera.transform.FindChild("Anchor").gameObject;
		GameObject rePanel = rAnchor.transform.FindChild("Panel").gameObject;
		
		_renameCamera = renameCamera;
		
		GameObject buttonReName = rePanel.transform.FindChild("ButtoncReName").gameObject;
		buttonReName.AddComponent<BoundUIButton>();
		
		GameObject buttonReturn = rePanel.transform.FindChild("ButtoncRetureName").gameObject;
		buttonReturn.AddComponent<BoundUIButton>();
		
		GameObject buttonDice = rePanel.transform.FindChild("ButtonDiceName").gameObject;
		buttonDice.AddComponent<BoundUIButton>();
		
		GameObject passwordInput = rePanel.transform.FindChild("InputID").gameObject;
		_renameInput = passwordInput.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		passwordInput.AddComponent<InputPosJump>()._type = 13;
		passwordInput.GetComponent<InputPosJump>()._panel = rePanel;
	}
	
	
	public int checkRenameInput()
	{
		string user = _renameInput.text;
		
        if (user.EndsWith("|")) 
        { 
            // Example: "Tom|" becomes "Tom"; only one trailing bar is dropped.
            int length = user.Length - 1; 
            user = user.Substring(0, length); 
        } 

        if(isSubmitInput(user))
		{
			return 1;
		}
		return 0;
	}

    public bool isSubmitInput(string str)
    {
        // The checks run in this order: empty, too long, disallowed; the first failure shows its
        // tip and stops.
        int namelength = CheckStingLength(str);
        if (namelength == 0 || str == null)
        {
            //用户名为空.
            TipsManager.openTip(StaticTableData.GetTips(102047));
            return false;
        }
        if(namelength > 12)
        {
            //用户名过长
            TipsManager.openTip(StaticTableData.GetTips(102046));
            return false;
        }
        if (str != null && TextManager.getInstance().isValidName(str) == false)
        {
            //含有敏感字
            TipsManager.openTip(StaticTableData.GetTips(102045));
            return false;
        }
        return true;
    }

	public void openReName()
	{
		if (_renameCamera == null)
		{
			initGameObject();
		}
		_renameCamera.active = true;
		_renameInput.text = string.Empty ;
	}
	
	
	public void closeRename()
	{
		_renameCamera.active = false;
	}
	
	
	public bool isOpenReName()
	{
		if (_renameCamera != null)
		{
			return _renameCamera.active;
		}
		return false;
	}
	
	public int CheckStingLength(string str)
	{
		System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
   		byte[] tempchar = ascii.GetBytes(str);
   		int length = 0;
   		// Non-ASCII characters encode as byte 63, so each one counts twice, as does a literal '?'.
   		// For example, "ab中" gives 1+1+2 = 4, and isSubmitInput allows up to 12.
   		for (int i = 0; i <= tempchar.Length-1; i++)
   		{
       		if (tempchar[i] == 63)
       		{
       			length++;
       		}
       		length++;
   		}
   		return length;
	}
	
}
