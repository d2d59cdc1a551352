/*
 * Binds one role's panel on the fight result screen. The constructor picks one of four sets of
 * child lookups from the GameObject's name prefix and fills only that set's fields. The setters
 * write to the first non-null field in a fixed Result, Win, Lose order, so each call lands on
 * whatever the chosen layout provided. Level-up label and arrow visibility also read
 * GameData.fight_type and Fight._resultFight, so those must be set before those two setters run.
 */
using System;
using UnityEngine;

public class UIResult
{
    private UILabel mResultName;

    private UILabel mResultLv;

    private UILabel mResultLvUp;

    private UILabel mResultExp;

    private UISprite mResultFace;

    private UISprite mResultFaceFrame;

    private UISprite mResultArrowhead;

    private UILabel mWinName;

    private UILabel mWinLv;

    private UILabel mWinLvUp;

    private UILabel mWinExp;

    private UISprite mWinFace;

    private UISprite mWinFaceFrame;

    private UISprite mWinArrowhead;

    private UILabel mLoseName;

    private UILabel mLoseLv;

    private UILabel mLoseExp;

    private UISprite mLoseFace;

    private UISprite mLoseFaceFrame;

    public UIResult(GameObject obj)
    {
        Transform transform;
        // Prefixes are tested in order with StartsWith. A name that matches none leaves every
        // field null, and then every setter does nothing.
        if (obj.name.StartsWith("ResultRoleInfoWin_"))
        {
            transform = obj.transform.Find("SpResultRole");
            if (transform != null)
            {
                this.mResultFace = transform.GetComponent<UISprite>();
            }
            // Only this layout and the WinRoleInfo layout look up an arrow and a level-up label.
            // The two lose layouts bind face, frame, name, exp and level only.
            transform = obj.transform.Find("SpArrowhead");
            if (transform != null)
            {
                this.mResultArrowhead = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("SpEngageHead");
            if (transform != null)
            {
                this.mResultFaceFrame = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("LResultRoleName");
            if (transform != null)
            {
                this.mResultName = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LResultRoleExpNum");
            if (transform != null)
            {
                this.mResultExp = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LResultLvNum");
            if (transform != null)
            {
                this.mResultLv = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LResultLvUp");
            if (transform != null)
            {
                this.mResultLvUp = transform.GetComponent<UILabel>();
            }
        }
        else if (obj.name.StartsWith("ResultRoleInfoLose_"))
        {
            // The lose variant of the result panel reuses the same Result fields as the win
            // variant, so the setters treat both alike.
            transform = obj.transform.Find("SpResultRole");
            if (transform != null)
            {
                this.mResultFace = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("SpEngageHead");
            if (transform != null)
            {
                this.mResultFaceFrame = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("LResultRoleName");
            if (transform != null)
            {
                this.mResultName = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LResultRoleExpNum");
            if (transform != null)
            {
                this.mResultExp = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LResultLvNum");
            if (transform != null)
            {
                this.mResultLv = transform.GetComponent<UILabel>();
            }
        }
        else if (obj.name.StartsWith("WinRoleInfo_"))
        {
            transform = obj.transform.Find("SpWinRole");
            if (transform != null)
            {
                this.mWinFace = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("SpArrowhead");
            if (transform != null)
            {
                this.mResultArrowhead = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("SpEngageHead");
            if (transform != null)
            {
                this.mWinFaceFrame = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("LWinRoleName");
            if (transform != null)
            {
                this.mWinName = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LWinRoleExpNum");
            if (transform != null)
            {
                this.mWinExp = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LWinLvNum");
            if (transform != null)
            {
                this.mWinLv = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LWinLvUp");
            if (transform != null)
            {
                this.mWinLvUp = transform.GetComponent<UILabel>();
            }
        }
        else if (obj.name.StartsWith("LoseRoleInfo_"))
        {
            transform = obj.transform.Find("SpLoseRole");
            if (transform != null)
            {
                this.mLoseFace = transform.GetComponent<UISprite>();
            }
            // Every layout reads its frame from the same child name, SpEngageHead.
            transform = obj.transform.Find("SpEngageHead");
            if (transform != null)
            {
                this.mLoseFaceFrame = transform.GetComponent<UISprite>();
            }
            transform = obj.transform.Find("LLoseRoleName");
            if (transform != null)
            {
                this.mLoseName = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LLoseRoleExpNum");
            if (transform != null)
            {
                this.mLoseExp = transform.GetComponent<UILabel>();
            }
            transform = obj.transform.Find("LLoseLvNum");
            if (transform != null)
            {
                this.mLoseLv = transform.GetComponent<UILabel>();
            }
        }
    }

    public void setResultFace(string id)
    {
        // Each layout fills at most one of the three face fields, so this chain always reaches the
        // one that layout set.
        if (this.mResultFace != null)
        {
            this.mResultFace.spriteName = id;
        }
        else if (this.mWinFace != null)
        {
            this.mWinFace.spriteName = id;
        }
        else if (this.mLoseFace != null)
        {
            this.mLoseFace.spriteName = id;
        }
    }

    public void setResultName(string name)
    {
        if (this.mResultName != null)
        {
            this.mResultName.text = name;
        }
        else if (this.mWinName != null)
        {
            this.mWinName.text = name;
        }
        else if (this.mLoseName != null)
        {
            this.mLoseName.text = name;
        }
    }

    public void setResultExp(string exp)
    {
        if (this.mResultExp != null)
        {
            this.mResultExp.text = exp;
        }
        else if (this.mWinExp != null)
        {
            this.mWinExp.text = exp;
        }
        else if (this.mLoseExp != null)
        {
            this.mLoseExp.text = exp;
        }
    }

    public void setResultLv(string lv)
    {
        if (this.mResultLv != null)
        {
            this.mResultLv.text = lv;
        }
        else if (this.mWinLv != null)
        {
            this.mWinLv.text = lv;
        }
        else if (this.mLoseLv != null)
        {
            this.mLoseLv.text = lv;
        }
    }

    public void setResultLvUp(string lvUp, int i_lv, int i_lvUp)
    {
        if (this.mResultLvUp != null)
        {
            // In the two PvP modes the label is hidden whatever the result. Otherwise, result 1
            // shows it only when the level rose and sets its text: i_lv 5 with i_lvUp 6 shows it,
            // while 6 and 6 hide it. Result 2 hides it. Any other result value leaves both
            // visibility and text unchanged.
            if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
            {
                // gameObject.active is the legacy Unity flag that turns the whole label object on
                // or off.
                this.mResultLvUp.gameObject.active = false;
            }
            else if (Fight._resultFight == 1)
            {
                if (i_lv < i_lvUp)
                {
                    this.mResultLvUp.gameObject.active = true;
                }
                else
                {
                    this.mResultLvUp.gameObject.active = false;
                }
                // The text is written even when the label has just been hidden.
                this.mResultLvUp.text = lvUp;
            }
            else if (Fight._resultFight == 2)
            {
                this.mResultLvUp.gameObject.active = false;
            }
        }
        else if (this.mWinLvUp != null)
        {
            // Same rules, applied to the WinRoleInfo layout's label.
            if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
            {
                this.mWinLvUp.gameObject.active = false;
            }
            else if (Fight._resultFight == 1)
            {
                if (i_lv < i_lvUp)
                {
                    this.mWinLvUp.gameObject.active = true;
                }
                else
                {
                    this.mWinLvUp.gameObject.active = false;
                }
                this.mWinLvUp.text = lvUp;
            }
            else if (Fight._resultFight == 2)
            {
                this.mWinLvUp.gameObject.active = false;
            }
        }
    }

    public void setResultArrowhead(string ah, int i_lv, int i_lvUp)
    {
        if (this.mResultArrowhead != null)
        {
            // Same visibility rules as setResultLvUp, but this branch never writes the sprite
            // name, so ah is used only in the mWinArrowhead branch.
            if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
            {
                this.mResultArrowhead.gameObject.active = false;
            }
            else if (Fight._resultFight == 1)
            {
                if (i_lv < i_lvUp)
                {
                    this.mResultArrowhead.gameObject.active = true;
                }
                else
                {
                    this.mResultArrowhead.gameObject.active = false;
                }
            }
            else if (Fight._resultFight == 2)
            {
                this.mResultArrowhead.gameObject.active = false;
            }
        }
        else if (this.mWinArrowhead != null)
        {
            if (GameData.fight_type == fightType.PvP_skill_chip_snatch || GameData.fight_type == fightType.PvP_arena)
            {
                this.mWinArrowhead.gameObject.active = false;
            }
            else if (Fight._resultFight == 1)
            {
                if (i_lv < i_lvUp)
                {
                    this.mWinArrowhead.gameObject.active = true;
                }
                else
                {
                    this.mWinArrowhead.gameObject.active = false;
                }
                // The sprite is set only for result 1, after visibility is decided.
                this.mWinArrowhead.spriteName = ah;
            }
            else if (Fight._resultFight == 2)
            {
                this.mWinArrowhead.gameObject.active = false;
            }
        }
    }

    public void setResultFaceFrame(string ff)
    {
    }
}
