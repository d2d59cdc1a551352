/*
 * Moves a form panel to a preset position when one of its inputs gains focus, and returns it to
 * (0, 0, -20) when focus is lost or the input is submitted. _type picks the target position and
 * _panel the object moved. The form builders in LoginManager and BoundManager set both right after
 * adding the component. On leaving a field it also trims one trailing | from the field's Label
 * child.
 */
using UnityEngine;

public class InputPosJump : MonoBehaviour {

    /// <summary>
    /// Must be assigned before the first selection; the component never sets it.
    /// </summary>
    public GameObject _panel;

    /// <summary>
    /// Types 2 to 4 are used by the registration form, 5 to 8 by password change and 9 to 12 by the
    /// bind form; a value with no branch leaves the panel unmoved on selection.
    /// </summary>
    public int _type;
	/// <summary>
	/// Called with true on focus and false on blur; each branch sets an absolute localPosition, so
	/// repeated selection does not add up offsets.
	/// </summary>
	void OnSelect(bool isSelected)
    {
        
         if (isSelected)
        {

            if (_type == 0)
            {
                _panel.transform.localPosition = new Vector3(0, 140, -20);
            }
            else if (_type == 1)
            {
                _panel.transform.localPosition = new Vector3(0, 200, -20);
            }
            else if (_type == 2)
            {
                _panel.transform.localPosition = new Vector3(0, 140, 0);
            }
            else if (_type == 3)
            {
                _panel.transform.localPosition = new Vector3(0, 180, 0);
            }
            else if (_type == 4)
            {
                _panel.transform.localPosition = new Vector3(0, 250, 0);
            }
            else if (_type == 5)
            {
                _panel.transform.localPosition = new Vector3(0, 130, 0);
            }
            else if (_type == 6)
            {
                _panel.transform.localPosition = new Vector3(0, 180, 0);
            }
            else if (_type == 7)
            {
                _panel.transform.localPosition = new Vector3(0, 240, 0);
            }
            else if (_type == 8)
            {
                _panel.transform.localPosition = new Vector3(0, 290, 0);
            }
            else if (_type == 9)
            {
                _panel.transform.localPosition = new Vector3(0, 130, -10);
            }
            else if (_type == 10)
            {
                _panel.transform.localPosition = new Vector3(0, 180, -10);
            }
            else if (_type == 11)
            {
                _panel.transform.localPosition = new Vector3(0, 240, -10);
            }
            else if (_type == 12)
            {
                _panel.transform.localPosition = new Vector3(0, 290, -10);
            }
            else if (_type == 13)
            {
                _panel.transform.localPosition = new Vector3(0, 200, -20);
            }

        }
        else
        {
            _panel.transform.localPosition = new Vector3(0, 0, -20);
            // Expects a child named Label on this object; one trailing | is cut, e.g. abc| becomes
            // abc.
            UILabel label= gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
            if(label.text.EndsWith("|"))
            {
                int cot = label.text.Length - 1;
                label.text = label.text.Substring(0,cot);
            }
        }
        
    }
    /// <summary>
    /// Submitting resets the panel and trims the label the same way as losing focus.
    /// </summary>
    void OnSubmit()
    {
        _panel.transform.localPosition = new Vector3(0, 0, -20);
        UILabel label = gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        if (label.text.EndsWith("|"))
        {
            int cot = label.text.Length - 1;
            label.text = label.text.Substring(0, cot);
        }
    }
}
