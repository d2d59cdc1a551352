/*
 * Shows a value as damage or healing text on this object's UILabel.
 */
using UnityEngine;

public class ShowNumber : MonoBehaviour
{
    private UILabel tk;

    private Animation mAnimation;

    private void Start()
    {
        tk = this.gameObject.GetComponent<UILabel>();
        mAnimation = this.gameObject.animation;
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void setNumber(int a, bool b, Color c)
    {
        // A positive value is shown negated and plays the animation, so 35 shows as "-35". A
        // negative value shows as "+" and its magnitude, so -20 shows as "+20". Zero leaves the
        // text as it is.
        if (a > 0)
        {
            mAnimation.Play();
            tk.text = (-a).ToString();
        }
        else if (a < 0)
        {
            tk.text = "+" + (-a).ToString();
        }
    }

    public void NumberEnd()
    {
    }
}
