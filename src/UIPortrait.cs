/*
 * Wraps a portrait widget. The constructor looks up named children of the given GameObject once
 * and caches their NGUI sprite, label and slider components. Each setter writes only if its
 * component was found, so a prefab missing a child ignores that value without error.
 */
using UnityEngine;

public class UIPortrait
{
    private UISprite mPortrait;

    private UILabel mName;

    private UILabel mLv;

    private UILabel mExp;

    private UISlider mExpBar;

    private UISlider mHPBar;

    public UIPortrait(GameObject obj)
    {
        // Find with a plain name matches direct children only. A missing child leaves its field
        // null, and the matching setter then does nothing.
        Transform transform = obj.transform.Find("SptPortrait");
        if (transform != null)
        {
            this.mPortrait = transform.GetComponent<UISprite>();
        }
        transform = obj.transform.Find("LblName");
        if (transform != null)
        {
            this.mName = transform.GetComponent<UILabel>();
        }
        transform = obj.transform.Find("LblLv");
        if (transform != null)
        {
            this.mLv = transform.GetComponent<UILabel>();
        }
        transform = obj.transform.Find("LblExp");
        if (transform != null)
        {
            this.mExp = transform.GetComponent<UILabel>();
        }
        transform = obj.transform.Find("PrgExp");
        if (transform != null)
        {
            this.mExpBar = transform.GetComponent<UISlider>();
        }
        transform = obj.transform.Find("PrgHP");
        if (transform != null)
        {
            this.mHPBar = transform.GetComponent<UISlider>();
        }
    }

    public void SetPortrait(string id)
    {
        if (this.mPortrait != null)
        {
            // The id is used directly as the sprite name in the atlas.
            this.mPortrait.spriteName = id;
        }
    }

    public void SetName(string name)
    {
        if (this.mName != null)
        {
            this.mName.text = name;
        }
    }

    public void SetLv(string lv)
    {
        if (this.mLv != null)
        {
            this.mLv.text = lv;
        }
    }

    public void SetExp(string exp)
    {
        if (this.mExp != null)
        {
            this.mExp.text = exp;
        }
    }

    public void SetExpBar(float ratio)
    {
        if (this.mExpBar != null)
        {
            // ratio is the bar fill, from 0 for empty to 1 for full.
            this.mExpBar.sliderValue = ratio;
        }
    }

    public void SetHPBar(float ratio)
    {
        if (this.mHPBar != null)
        {
            this.mHPBar.sliderValue = ratio;
        }
    }
}
