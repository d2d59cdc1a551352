/*
 * Static manager for the account-binding form under the UI BOUND object. initBoundObj finds the
 * panel, attaches BoundUIButton to its confirm and cancel buttons and InputPosJump to its four
 * inputs, and stores each input's label in _boundList under keys 0 to 3. checkBoundInfo reads
 * those labels back, validates them and returns a code that BoundUIButton acts on. openBoundInfo
 * builds the form on first use and shows it with empty fields; closeBoundInfo and isOpenBound set
 * and read the camera's active flag.
 */
using UnityEngine;
using System.Collections;
using System;

public class BoundManager {

    /// <summary>
    /// Also acts as the built-once marker: openBoundInfo calls initBoundObj only while this is
    /// null.
    /// </summary>
    public static GameObject _boundCamera;
    /// <summary>
    /// Keys 0 to 3 hold the labels of the id, password, mail and phone inputs in that order; in
    /// checkBoundInfo the locals oldPass, newPass and conPass hold the password, mail and phone
    /// text.
    /// </summary>
    public static Hashtable _boundList = new Hashtable();

    public static void initBoundObj()
    {
        GameObject ui = GameObject.Find("UI BOUND");

        GameObject camera = ui.transform.FindChild("Camera").gameObject;
        GameObject anchor = camera.transform.FindChild("Anchor").gameObject;

        GameObject panel = anchor.transform.FindChild("Panel").gameObject;

        _boundCamera = camera;
        GameObject btn_resure = panel.transform.FindChild("ButtonResureChange").gameObject;
        btn_resure.AddComponent<BoundUIButton>();
        GameObject btn_back = panel.transform.FindChild("ButtonCancelChange").gameObject;
        btn_back.AddComponent<BoundUIButton>();



        //input id
        GameObject inputId = panel.transform.FindChild("InputID").gameObject;
        UILabel id = inputId.transform.FindChild("Label").gameObject.GetComponent<UILabel>();

        // Types 9 to 12 select the panel positions InputPosJump uses for this form.
        inputId.AddComponent<InputPosJump>()._type = 9;
        inputId.GetComponent<InputPosJump>()._panel = panel;

        //input password		
        GameObject inputPass = panel.transform.FindChild("InputPassWord").gameObject;
        UILabel oldPass = inputPass.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        inputPass.AddComponent<InputPosJump>()._type = 10;
        inputPass.GetComponent<InputPosJump>()._panel = panel;

        //input mail
        GameObject inputMail = panel.transform.FindChild("InputMail").gameObject;
        UILabel newPass = inputMail.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        inputMail.AddComponent<InputPosJump>()._type = 11;
        inputMail.GetComponent<InputPosJump>()._panel = panel;

        //input phone
        GameObject inputCon = panel.transform.FindChild("InputPhone").gameObject;
        UILabel conPass = inputCon.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        inputCon.AddComponent<InputPosJump>()._type = 12;
        inputCon.GetComponent<InputPosJump>()._panel = panel;

        addBoundInfo(0, id);
        addBoundInfo(1, oldPass);
        addBoundInfo(2, newPass);
        addBoundInfo(3, conPass);
    }


    /// <summary>
    /// Overwrites any label already stored under the same key.
    /// </summary>
    public static void addBoundInfo(int id, UILabel label)
    {
        _boundList[id] = label;

    }

    /// <summary>
    /// Returns 1 when all four fields pass, 2 for a bad mail, 3 for a bad phone and 0 for a bad id
    /// or password; codes 2 and 3 open their own tip here, while code 0 is reported by the caller.
    /// </summary>
    public static int checkBoundInfo()
    {
        string id = ((UILabel)_boundList[0]).text;
        string oldPass = ((UILabel)_boundList[1]).text;
        string newPass = ((UILabel)_boundList[2]).text;
        string conPass = ((UILabel)_boundList[3]).text;

        // One trailing | is stripped before checking, as InputPosJump also does when an input
        // loses focus.
        if(id.EndsWith("|"))
        {
            int cot = id.Length - 1;
            id = id.Substring(0, cot);
        }
        if(oldPass.EndsWith("|"))
        {
            int cot = oldPass.Length -1;
            oldPass = oldPass.Substring(0,cot);
        }
        // The id must contain no Chinese characters, pass IsLetterOrDigital and be at least 6
        // characters long.
        if(DataManager.Get().CheckHasChinese(id) || !DataManager.Get().IsLetterOrDigital(id) || id.Length <6)
        {
            return 0;
        }
        if(oldPass.Length == 0 ||  !DataManager.Get().IsLetterOrDigital(oldPass) || oldPass.Length < 6)
        {
            return 0;
        }

        if (newPass.EndsWith("|"))
        {
            int cot = newPass.Length - 1;
            newPass = newPass.Substring(0, cot);
        }

        if(conPass.EndsWith("|"))
        {
            int cot = conPass.Length - 1;
            conPass = conPass.Substring(0, cot);
        }

        if(!newPass.Contains("@") || newPass.Length < 9 || !newPass.EndsWith("m") || !newPass.Contains(".com"))
        {
            TipsManager.openTip(StaticTableData.GetTips(102048.ToString()), null, null, null);
            return 2;
        }
        // The phone text must be exactly 11 characters and pass DataManager.isLetter.
        if (!DataManager.Get().isLetter(conPass) || conPass.Length != 11)
        {
            TipsManager.openTip(StaticTableData.GetTips(102049.ToString()), null, null, null);
            return 3;
        }

        // Final combined check; besides repeating earlier rules it applies the Chinese-character
        // test to the password too, and any failure here returns 0.
        if (isSubmitInput(id) && isSubmitInput(oldPass) && DataManager.Get().isLetter(conPass) 
            && conPass.Length == 11 && newPass.Contains("@") && newPass.Length >= 9)
        {
            return 1;
        }

        return 0;


    }
    /// <summary>
    /// True only when the string has no Chinese characters, passes IsLetterOrDigital and is at
    /// least 6 characters long.
    /// </summary>
    private static bool isSubmitInput(string str)
    {
        if (DataManager.Get().CheckHasChinese(str) || !DataManager.Get().IsLetterOrDigital(str) || str.Length < 6)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Clears all four labels each time the form is shown, so text from a previous visit does not
    /// remain.
    /// </summary>
    public static void openBoundInfo()
    {
        if (_boundCamera == null)
        {
            initBoundObj();
        }
        _boundCamera.active = true;
        ((UILabel)_boundList[0]).text = string.Empty;
        ((UILabel)_boundList[1]).text = string.Empty;
        ((UILabel)_boundList[2]).text = string.Empty;
        ((UILabel)_boundList[3]).text = string.Empty;

    }
    /// <summary>
    /// Needs the form to have been opened once, since only initBoundObj sets _boundCamera.
    /// </summary>
    public static void closeBoundInfo()
    {
        _boundCamera.active = false;
    }

    /// <summary>
    /// Returns false before the form has ever been built.
    /// </summary>
    public static bool isOpenBound()
    {
        if (_boundCamera != null)
        {
            return _boundCamera.active;
        }
        return false;
    }
}
