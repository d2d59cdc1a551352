/*
 * Fills the actor screen's widgets, which are held in ActorUIManager lists, from the hero team,
 * the bag and the selected equipment card. It also filters bag lists by the star check boxes in
 * CheckBoxMessage.mStar. DataWithRolePanel draws the team portraits and then the chosen role's
 * equipment, skills and stats. It stores that role in the static role field, which
 * isNullSelectSkill reads later. DataWithETip, the suit and tip fillers and DataWithEquipLevelUp
 * all read the static ChooseEquipCard, so it must be assigned before they run. The Sift methods
 * work on copies or new lists and keep or drop entries by matching quality i+1 against box i.
 */
using UnityEngine;
using System.Collections;
using System;

public class ActorDataManager {


    public static ENUM_EquipType EquipType;

    /// <summary>
    /// The card read by the tip, suit and upgrade code. DataWithETip is the only method here that
    /// checks it for null. OpenEquip, OpenEquipSuit and DataWithEquipLevelUp use it directly, so a
    /// card must be chosen before they are called.
    /// </summary>
    public static EquipCard ChooseEquipCard;
    /// <summary>
    /// OpenEquipSuit branches on this value. With 0, each name is coloured by whether the bag holds
    /// it. With 1, names are coloured by what the owner wears, and the set-bonus rows are counted.
    /// Any other value greys every name.
    /// </summary>
    public static int EquipSuitBtnType = 0;    //0 查看显示 1 可激活 2 未激活
    /// <summary>
    /// Built only by DataWithEquipLevelUp, from the chosen card's ID at one level higher, to fill
    /// the next-level stat column.
    /// </summary>
    private static EquipCard TempLvEquip;   //装备升级临时显示
    public static Skill ChooseSkill;

    public static bool IsGenius ;

    /// <summary>
    /// Set by DataWithRolePanel from the selected team slot and may be null for an empty slot.
    /// isNullSelectSkill returns false while it is null.
    /// </summary>
    public static RoleCard role=null;



    /// <summary>
    /// Refreshes the role page for team slot RoleIndex. It does nothing unless main page 0 is
    /// current and the first portrait widget exists. It redraws every portrait, then either blanks
    /// or fills the equipment, skill and stat widgets. It ends by toggling Change1 and Change2 from
    /// how many leading slots are filled.
    /// </summary>
    public static void DataWithRolePanel(int RoleIndex)
    {
        if (ActorUIManager.mCurMainPage != 0)
        {
            return;
        }

        if (ActorUIManager.mArmyList[0]==null)
        {
            return;
        }

        // RoleIndex must be within RoleTeam's bounds. The slot itself may be null; the empty-data
        // region below handles that case and returns early.
        role = HeroTeam.Get().RoleTeam[RoleIndex];

        //角色图片ArmyList
        for (int i = 0; i < HeroTeam.Get().RoleTeam.Length; i++)
        {
            // A filled slot hides the child "qu" and shows the hero's head sprite. An empty slot
            // shows "qu" and a fixed sprite name. Either way, the portrait is rescaled afterwards.
            if (HeroTeam.Get().RoleTeam[i] != null)
            {
                (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild("qu").gameObject.active = false;
                (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i+1).ToString()).GetComponent<UISprite>().spriteName = GameData.GetHeadIDWithID(HeroTeam.Get().RoleTeam[i].Get_string_HID());
                // The size is read after spriteName is assigned, so it reflects the new sprite.
                // For example, an inner rect of 80 by 90 gives localScale (80, 90, 0), which
                // matches the widget to the sprite's pixels.
                float width = (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i+1).ToString()).GetComponent<UISprite>().sprite.inner.width;
                float height = (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i+1).ToString()).GetComponent<UISprite>().sprite.inner.height;
                (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i + 1).ToString()).localScale = new Vector3(width, height, 0);

            }
            else
            {
                (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild("qu").gameObject.active = true;
                (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i + 1).ToString()).GetComponent<UISprite>().spriteName = "1100499000";
                //没数据裁剪
                float width = (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i + 1).ToString()).GetComponent<UISprite>().sprite.inner.width;
                // Same rescale as the filled branch, applied to the placeholder sprite so an empty
                // slot is sized to it rather than to the previous head.
                float height = (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i + 1).ToString()).GetComponent<UISprite>().sprite.inner.height;
                (ActorUIManager.mArmyList[i] as GameObject).transform.FindChild((i + 1).ToString()).localScale = new Vector3(width, height, 0);
            }
        }

        #region 没数据显示
        // With no role, all four skill slots and five equipment slots are blanked, and every stat
        // label is emptied. Each equipment slot keeps only its placeholder name.
        if (role == null)
        {
            //技能
            for (int i = 0; i < 4; i++)
            {
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skill").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("sName").gameObject.GetComponent<UILabel>().text = string.Empty;
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skillLv").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("select").gameObject.SetActiveRecursively(false);
            }

            //装备
            string[] aEquipName ={ StaticTableData.GetTips(104018.ToString()), StaticTableData.GetTips(104019.ToString()), StaticTableData.GetTips(104020.ToString())
                                              , StaticTableData.GetTips(104048.ToString()), StaticTableData.GetTips(104022.ToString())};
            // aEquipName[i] labels slot i. The order must stay identical to the switch in the
            // equipment region so that both paths label the same slot the same way.
            for (int i = 0; i < 5; i++)
            {
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eBack").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eName").GetComponent<UILabel>().text = aEquipName[i];

                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("equipLv").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("select").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("1400100078").gameObject.SetActiveRecursively(false);
            }

            //角色信息
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Attack] as UILabel).text = string.Empty;
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Defence] as UILabel).text = string.Empty;

            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Exp] as UILabel).text = string.Empty;
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.LvExp] as UILabel).text = string.Empty;

            (ActorUIManager.mBaseInfoList[(int)BaseInfo.HP] as UILabel).text = string.Empty;
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Level] as UILabel).text = string.Empty;
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Tongben] as UILabel).text = string.Empty;
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Speed] as UILabel).text = string.Empty;
            // Returning here skips the equipment, skill and stat regions. It also skips the
            // Change1/Change2 update at the end, so those keep their previous state.
            return;

        }
        #endregion

        #region 角色主页--装备
        // Indexed 0 to 4, so the list must have at least five entries. A null entry means that
        // slot has nothing equipped.
        EquipCard[] equips = role.Get_EquipCardS_EquipList();
        for (int i = 0; i < 5; i++)
        {
            // Vector4.one resets the icon tint to opaque white before showing it. The level label
            // and the icon are re-enabled because the empty path and the no-role path disable
            // them.
            if (equips[i] != null)
            {
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eBack").GetComponent<UISprite>().color = Vector4.one;
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eBack").GetComponent<UISprite>().spriteName = equips[i].Get_string_HID();
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eBack").gameObject.SetActiveRecursively(true);

                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eName").GetComponent<UILabel>().text = equips[i].Get_string_Name();

                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("equipLv").gameObject.SetActiveRecursively(true);
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("equipLv/LEquipLv").GetComponent<UILabel>().text
                            = equips[i].Get_int_Level().ToString();

                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("select").gameObject.SetActiveRecursively(false);
                // Only Yellow-quality cards show the extra child object named 1400100078. Every
                // other quality explicitly hides it, so a previous card's marker does not linger.
                if (equips[i].Get_enum_Quality() == ENUM_Quality.Yellow)
                {
                    (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("1400100078").gameObject.SetActiveRecursively(true);
                }
                else
                {
                    (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("1400100078").gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eBack").gameObject.SetActiveRecursively(false);
                // For an empty slot, this switch picks the placeholder name by slot index. It uses
                // the same tips, in the same order, as aEquipName above.
                string aname = null;
                switch (i)
                {
                    case 0:
                        aname = StaticTableData.GetTips(104018.ToString());
                        break;
                    case 1:
                        aname = StaticTableData.GetTips(104019.ToString());
                        break;
                    case 2:
                        aname = StaticTableData.GetTips(104020.ToString());
                        break;
                    case 3:
                        aname = StaticTableData.GetTips(104048.ToString());
                        break;
                    case 4:
                        aname = StaticTableData.GetTips(104022.ToString());
                        break;
                }
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("eName").GetComponent<UILabel>().text = aname;

                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("equipLv").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("select").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mEquipBodyList[i] as GameObject).transform.FindChild("1400100078").gameObject.SetActiveRecursively(false);
                
            }
        }
        #endregion

        #region 角色主页--技能
        // Read for slots 0 to 3, so the array must hold at least four entries. A null entry shows
        // the tip 104050 text in place of a name.
        Skill[] skills = role.Get_SkillList();
        for (int i = 0; i < 4; i++)
        {
            // A filled slot shows its icon, name and level. Either branch then hides the "lock"
            // child, so all four slots end unlocked on this page.
            if (skills[i] != null)
            {
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skill").GetComponent<UISprite>().spriteName = skills[i].ImageId;
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skill").gameObject.SetActiveRecursively(true);
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("sName").gameObject.GetComponent<UILabel>().text = skills[i].Name;
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("select").gameObject.SetActiveRecursively(false);

                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skillLv").gameObject.SetActiveRecursively(true);
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skillLv/LSkillLv").gameObject.GetComponent<UILabel>().text
                                       = skills[i].Level.ToString();
            }
            else
            {
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skill").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("sName").gameObject.GetComponent<UILabel>().text = StaticTableData.GetTips("104050");
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("skillLv").gameObject.SetActiveRecursively(false);
                (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("select").gameObject.SetActiveRecursively(false);
            }
            (ActorUIManager.mSkillBodyList[i] as GameObject).transform.FindChild("lock").gameObject.SetActiveRecursively(false);

        }

        #endregion

            #region 角色主页--属性
        (ActorUIManager.mBaseInfoList[(int)BaseInfo.Attack] as UILabel).text = role.Get_int_SumAtk().ToString();
        (ActorUIManager.mBaseInfoList[(int)BaseInfo.Defence] as UILabel).text = role.Get_int_SumDef().ToString();
        // At the maximum hero level, both experience labels show "-" in place of numbers.
        if (role.Get_int_Level() == GameManager._heroLevelMax)
        {
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Exp] as UILabel).text = "-";
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.LvExp] as UILabel).text = "-";
        }
        else
        {
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.Exp] as UILabel).text = role.Get_int_Exp().ToString();
            (ActorUIManager.mBaseInfoList[(int)BaseInfo.LvExp] as UILabel).text = role.Get_int_LvExp().ToString();
        }

        (ActorUIManager.mBaseInfoList[(int)BaseInfo.HP] as UILabel).text = role.Get_int_SumMaxHp().ToString();
        (ActorUIManager.mBaseInfoList[(int)BaseInfo.Level] as UILabel).text = role.Get_int_Level().ToString();
        (ActorUIManager.mBaseInfoList[(int)BaseInfo.Tongben] as UILabel).text = role.Get_int_Value().ToString();
        (ActorUIManager.mBaseInfoList[(int)BaseInfo.Speed] as UILabel).text = role.Get_int_SumSpeed().ToString() ;
        #endregion

        // Change1 is shown only when slots 0 and 1 are both filled, and Change2 only when slots 0,
        // 1 and 2 are. For example, a team of A, B and an empty slot turns Change1 on and Change2
        // off.
        if (HeroTeam.Get().RoleTeam[0] != null && HeroTeam.Get().RoleTeam[1] != null)
        {
            ActorUIManager.Change1.SetActiveRecursively(true);
        }
        else
        {
            ActorUIManager.Change1.SetActiveRecursively(false);
        }
        if (HeroTeam.Get().RoleTeam[0] != null && HeroTeam.Get().RoleTeam[1] != null && HeroTeam.Get().RoleTeam[2] != null)
        {
            ActorUIManager.Change2.SetActiveRecursively(true);
        }
        else
        {
            ActorUIManager.Change2.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Returns true only when a role is set and its skill slot index is non-null. It returns false
    /// for no role or an empty slot. index must be within the skill array's bounds.
    /// </summary>
    public static bool isNullSelectSkill(int index)
    {
        if (role == null)
        {
            return false;
        }

        Skill[] skillList = role.Get_SkillList();
        if (skillList[index] != null)
        {
            return true;
        }
        return false;
        
    }

    /// <summary>
    /// With no card chosen, opens the ETip panel and stops. A suit ID of "0" opens the plain
    /// equipment tip and fills it. Any other ID opens and fills the suit panel. When IsOnlyShow is
    /// true, the action buttons are hidden after the panel is opened and filled.
    /// </summary>
    public static void DataWithETip(bool IsOnlyShow)
    {

        if (ChooseEquipCard == null) { ActorUIManager.openPanelByIndex((int)ActorUIManager.PanelIndex.ETip); return; }
        //debug
        Debug.Log("ChooseEquipCard.Get_str_SuitID() is " + ChooseEquipCard.Get_str_SuitID());
        // The ID is compared as the string "0", so the plain tip is used only for that exact text.
        if (ChooseEquipCard.Get_str_SuitID() == "0")
        {
            ActorUIManager.openPanelByIndex((int)ActorUIManager.PanelIndex.EquipTipInfo);
            OpenEquip();

            if (IsOnlyShow)
            {
                EquipTipPanelIsOnlyshow();
            }
        }
        else
        {
            Debug.Log("open equip suit ui");
           
            ActorUIManager.openPanelByIndex((int)ActorUIManager.PanelIndex.EquipSuit);
            
            OpenEquipSuit();
            if (IsOnlyShow) { EquipSuitTipPanelIsOnlyshow(); }

        }
    }
    /// <summary>
    /// Hides the sell and change buttons, leaving the equipment tip view-only. It acts on whatever
    /// panel state exists, so it is called after the panel is opened.
    /// </summary>
    public static void EquipTipPanelIsOnlyshow()
    {
        (ActorUIManager.mSpecialBtnList[(int)SpecialBtn.SellEquip] as GameObject).SetActiveRecursively(false);
        (ActorUIManager.mSpecialBtnList[(int)SpecialBtn.Change] as GameObject).SetActiveRecursively(false);
    }
    /// <summary>
    /// Hides the Suit and BackET buttons on the suit panel, for the same view-only case.
    /// </summary>
    public static void EquipSuitTipPanelIsOnlyshow()
    {
        (ActorUIManager.mSpecialBtnList[(int)SpecialBtn.Suit] as GameObject).SetActiveRecursively(false);
        (ActorUIManager.mSpecialBtnList[(int)SpecialBtn.BackET] as GameObject).SetActiveRecursively(false);
    }

    /// <summary>
    /// Fills the suit panel from ChooseEquipCard and from an EquipSuit built from its suit ID. It
    /// then colours the five member names and four bonus rows according to EquipSuitBtnType.
    /// </summary>
    private static void OpenEquipSuit()
    {
        //显示装备信息
        (ActorUIManager.mESuitValueList[(int)ESuit.Level] as UILabel).text = (ChooseEquipCard.Get_int_Level()).ToString();
        (ActorUIManager.mESuitValueList[(int)ESuit.Name] as UILabel).text = ChooseEquipCard.Get_string_Name();
        (ActorUIManager.mESuitValueList[(int)ESuit.Cost] as UILabel).text = ChooseEquipCard.Get_int_Value().ToString();
        (ActorUIManager.mESuitValueList[(int)ESuit.Sprite] as UISprite).spriteName = ChooseEquipCard.Get_string_HID();
        // Shows or hides the 1400100078 marker beside the icon by quality, as on the role page.
        if (ChooseEquipCard.Get_enum_Quality() == ENUM_Quality.Yellow)
        {
            (ActorUIManager.mESuitValueList[(int)ESuit.Sprite] as UISprite).transform.parent.FindChild("1400100078").gameObject.SetActiveRecursively(true);
        }
        else
        {
            (ActorUIManager.mESuitValueList[(int)ESuit.Sprite] as UISprite).transform.parent.FindChild("1400100078").gameObject.SetActiveRecursively(false);
        }

        // These four checks are independent ifs, so a later match overwrites an earlier one. For a
        // card with both attack and defence above 0, the defence pair remains. Attack and defence
        // show Get_int_Atk/Def, while HP and speed show their Sum values.
        if (ChooseEquipCard.Get_int_SumAtk() > 0)
        {
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips("104009");
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_Atk().ToString();
        }
        if (ChooseEquipCard.Get_int_SumDef() > 0)
        {
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips("104013");
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_Def().ToString();
        }
        if (ChooseEquipCard.Get_int_SumMaxHp() > 0)
        {
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips("104006");
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_SumMaxHp().ToString();
        }
        if (ChooseEquipCard.Get_int_SumSpeed() > 0)
        {
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips("104015");
            (ActorUIManager.mESuitValueList[(int)ESuit.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_SumSpeed().ToString();
        }

        //set es值
        EquipSuit es = new EquipSuit(ChooseEquipCard.Get_str_SuitID());
        (ActorUIManager.mESuitValueList[(int)ESuit.Perc2] as UILabel).text = "+ "+es.intS_Value[0].ToString()+"%";
        (ActorUIManager.mESuitValueList[(int)ESuit.Perc3] as UILabel).text = "+ " + es.intS_Value[1].ToString() + "%";
        (ActorUIManager.mESuitValueList[(int)ESuit.Perc4] as UILabel).text = "+ " + es.intS_Value[2].ToString() + "%";
        (ActorUIManager.mESuitValueList[(int)ESuit.Perc5] as UILabel).text = "+ " + es.intS_Value[3].ToString() + "%";
        //axd
        SetSuitAttribName(es.strS_PowerID[0], (int)ESuit.PropName2);
        // strS_PowerID[0..3] fill rows PropName2 to PropName5 in order, matching Perc2 to Perc5
        // above. Each call also resets its row to gray, so the activated branch below only needs
        // to whiten the earned rows.
        SetSuitAttribName(es.strS_PowerID[1], (int)ESuit.PropName3);
        SetSuitAttribName(es.strS_PowerID[2], (int)ESuit.PropName4);
        SetSuitAttribName(es.strS_PowerID[3], (int)ESuit.PropName5);
        //name
        (ActorUIManager.mESuitValueList[(int)ESuit.Name1] as UILabel).text = es.strS_Name[0];
        (ActorUIManager.mESuitValueList[(int)ESuit.Name2] as UILabel).text = es.strS_Name[1];
        (ActorUIManager.mESuitValueList[(int)ESuit.Name3] as UILabel).text = es.strS_Name[2];
        (ActorUIManager.mESuitValueList[(int)ESuit.Name4] as UILabel).text = es.strS_Name[3];
        (ActorUIManager.mESuitValueList[(int)ESuit.Name5] as UILabel).text = es.strS_Name[4];

        //set 是否激活显示

        if (EquipSuitBtnType == 0)
        {
            //查看全部显示——默认显示
            ArrayList EquipBag = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All);
            // Walks Name1 to Name5 by integer value, which relies on those ESuit members being
            // consecutive. Each name starts gray and turns white if any bag equipment has exactly
            // the same name text.
            for (int i = (int)ESuit.Name1; i <= (int)ESuit.Name5; i++)
            {
                (ActorUIManager.mESuitValueList[i] as UILabel).color = Color.gray;
                for (int j = 0; j < EquipBag.Count; j++)
                {
                    // Null bag entries are skipped before the cast and name comparison.
                    if (EquipBag[j] == null) { continue; }

                    if ((EquipBag[j] as EquipCard).Get_string_Name().Equals((ActorUIManager.mESuitValueList[i] as UILabel).text))
                    {
                        (ActorUIManager.mESuitValueList[i] as UILabel).color = Color.white;
                        // One match is enough to whiten the name, so the search stops there.
                        break;
                    }
                }

            }

        }
        else if (EquipSuitBtnType == 1)
        {
            //已激活显示--穿着身上的装备集齐
 
            
            int num =0;
            // Checks the five names against what the card's owner is wearing. The owner is found
            // at team index fid - 1, so this branch expects fid to be at least 1.
            for (int i = (int)ESuit.Name1; i <= (int)ESuit.Name5; i++)
            {
                (ActorUIManager.mESuitValueList[i] as UILabel).color = Color.gray;
                // Re-fetched on each outer pass. Only five equipment slots, 0 to 4, are compared.
                EquipCard[] es2 = HeroTeam.Get().RoleTeam[ChooseEquipCard.fid - 1].Get_EquipCardS_EquipList();
                    //先判断数据是否为空
                for (int j = 0; j < 5; j++)
                {
                    if (es2[j] == null) { continue; }
                    if (es2[j].Get_string_Name().Equals((ActorUIManager.mESuitValueList[i] as UILabel).text))
                    {
                        (ActorUIManager.mESuitValueList[i] as UILabel).color = Color.white;
                        // Counts names found on the owner. The break keeps it to one count per
                        // name, so num ranges from 0 to 5.
                        num++;
                        break;
                    }
                }
                
            }
            // j2 is the number of worn pieces needed for each bonus row, starting at 2 for
            // PropName2. For example, with num = 3, PropName2 (needs 2) and PropName3 (needs 3)
            // turn white, while PropName4 and PropName5 stay gray from SetSuitAttribName.
            int j2 = 2;
            for (int j1 = (int)ESuit.PropName2; j1 <= (int)ESuit.PropName5; j1++)
            {
                if (num >= j2)
                {
                    (ActorUIManager.mESuitValueList[j1] as UILabel).color = Color.white;
                }
                j2++;
            }
        }
        else { 
            //未激活显示
            for (int i = (int)ESuit.Name1; i <= (int)ESuit.Name5; i++)
            {
                (ActorUIManager.mESuitValueList[i] as UILabel).color  = Color.gray;
            }
        }

        


    }

    /// <summary>
    /// Parses PowerID with Convert.ToInt32, which throws on non-numeric text, and maps it to an
    /// attribute tip label. An unmatched value leaves the label text unchanged, but the row is
    /// still set gray.
    /// </summary>
    private static void SetSuitAttribName(string PowerID,int index)
    {

        switch ((ENUM_SuitPower)System.Convert.ToInt32(PowerID))
        {
            case ENUM_SuitPower.Atk:
                (ActorUIManager.mESuitValueList[index] as UILabel).text = StaticTableData.GetTips("104009");
                break;
            case ENUM_SuitPower.Def:
                (ActorUIManager.mESuitValueList[index] as UILabel).text = StaticTableData.GetTips("104013");
                break;
            case ENUM_SuitPower.HP:
                (ActorUIManager.mESuitValueList[index] as UILabel).text = StaticTableData.GetTips("104006");
                break;
            case ENUM_SuitPower.Speed:
                (ActorUIManager.mESuitValueList[index] as UILabel).text = StaticTableData.GetTips("104015");
                break;
            default:
                break;
        }
        (ActorUIManager.mESuitValueList[(int)index] as UILabel).color  = Color.gray;
    }

    /// <summary>
    /// Fills the plain equipment tip. Unlike the suit panel, the stat checks are else-if, so the
    /// first match wins in the order attack, defence, HP, speed. If none is above 0, the stat name
    /// and value labels keep their previous text.
    /// </summary>
    private static void OpenEquip()
    {
        (ActorUIManager.mETipInfoValueList[(int)ETip.Level] as UILabel).text = (ChooseEquipCard.Get_int_Level()).ToString();
        (ActorUIManager.mETipInfoValueList[(int)ETip.Name] as UILabel).text = ChooseEquipCard.Get_string_Name();
        (ActorUIManager.mETipInfoValueList[(int)ETip.Cost] as UILabel).text = ChooseEquipCard.Get_int_Value().ToString();
        (ActorUIManager.mETipInfoValueList[(int)ETip.Sprite] as UISprite).spriteName = ChooseEquipCard.Get_string_HID();
        // Same quality marker rule as the role page: shown only for Yellow cards.
        if (ChooseEquipCard.Get_enum_Quality() == ENUM_Quality.Yellow)
        {
            (ActorUIManager.mETipInfoValueList[(int)ETip.Sprite] as UISprite).transform.parent.FindChild("1400100078").gameObject.SetActiveRecursively(true);
        }
        else
        {
            (ActorUIManager.mETipInfoValueList[(int)ETip.Sprite] as UISprite).transform.parent.FindChild("1400100078").gameObject.SetActiveRecursively(false);
        }

        if (ChooseEquipCard.Get_int_SumAtk() > 0)
        {
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104009.ToString());
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_Atk().ToString();
        }
        else if (ChooseEquipCard.Get_int_SumDef() > 0)
        {
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104013.ToString());
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_Def().ToString();
        }
        else if (ChooseEquipCard.Get_int_SumMaxHp() > 0)
        {
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104007.ToString());
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_SumMaxHp().ToString();
        }
        else if (ChooseEquipCard.Get_int_SumSpeed() > 0)
        {
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104015.ToString());
            (ActorUIManager.mETipInfoValueList[(int)ETip.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_SumSpeed().ToString();
        }
    }

    /// <summary>
    /// Fills the upgrade panel for ChooseEquipCard. It sets the card's level, name, Cost field and
    /// icon, then the VIP block, then a side-by-side comparison of the current stat and the
    /// next-level stat.
    /// </summary>
    public static void DataWithEquipLevelUp()
    {
        (ActorUIManager.mStrengValueList[(int)StrengPanel.Level] as UILabel).text = (ChooseEquipCard.Get_int_Level()).ToString();
        (ActorUIManager.mStrengValueList[(int)StrengPanel.Name] as UILabel).text = ChooseEquipCard.Get_string_Name();
        //直接从装备身上获取值
        (ActorUIManager.mStrengValueList[(int)StrengPanel.Cost] as UILabel).text = ChooseEquipCard.Cost.ToString();
        (ActorUIManager.mStrengValueList[(int)StrengPanel.Sprite] as UISprite).spriteName = ChooseEquipCard.Get_string_HID();
        // Shows or hides the 1400100078 marker by quality, as elsewhere.
        if (ChooseEquipCard.Get_enum_Quality() == ENUM_Quality.Yellow)
        {
            (ActorUIManager.mStrengValueList[(int)StrengPanel.Sprite] as UISprite).transform.parent.FindChild("1400100078").gameObject.SetActiveRecursively(true);
        }
        else
        {
            (ActorUIManager.mStrengValueList[(int)StrengPanel.Sprite] as UISprite).transform.parent.FindChild("1400100078").gameObject.SetActiveRecursively(false);
        }
        //VIP数据设置

        #region IVip
        GameObject goNotVip = (ActorUIManager.mPanelList[(int)ActorUIManager.PanelIndex.Streng] as GameObject).transform.FindChild("Vip").FindChild("NotVip").gameObject;
        // Both objects are found by child path under the Streng panel ("Vip/NotVip" and
        // "Vip/Vip"), so renaming those children breaks this lookup.
        GameObject goVip = (ActorUIManager.mPanelList[(int)ActorUIManager.PanelIndex.Streng] as GameObject).transform.FindChild("Vip").FindChild("Vip").gameObject;

        // VIP level 0 shows only the NotVip group. Any other level shows the Vip group and fills
        // its labels.
        if (GameData.VIPLevel == 0)
        {
            goNotVip.SetActiveRecursively(true);
            goVip.SetActiveRecursively(false);
        }
        else
        {
            goNotVip.SetActiveRecursively(false);
            goVip.SetActiveRecursively(true);

            //设置文本
            goVip.transform.FindChild("Label1").GetComponent<UILabel>().text = StaticTableData.GetTips(105033) + "[FFFFFF]" + StaticTableData.GetTips(118004) + "[-]";
            // Label1 wraps tip 118004 in NGUI colour markup: [FFFFFF] starts white text and [-]
            // restores the previous colour.
            goVip.transform.FindChild("Label2").GetComponent<UILabel>().text = StaticTableData.GetTips(105034);
            goVip.transform.FindChild("Label3").GetComponent<UILabel>().text = StaticTableData.GetTips(105035);

            // The current level's EquipUpgradeMax comes from the VIP table, keyed by the level as
            // a string.
            goVip.transform.FindChild("Vip_v").GetComponent<UILabel>().text = GameData.VIPLevel.ToString();
            //当前次数
            goVip.transform.FindChild("Vip_v2").GetComponent<UILabel>().text = StaticTableData.Get_VIP_ForKey(GameData.VIPLevel.ToString()).Get_StrValue_ForKey("EquipUpgradeMax");

            // Below level 12, the next level's row is looked up with key VIPLevel + 1; for
            // example, level 5 reads key "6". At 12 or above, that lookup is skipped and tip
            // 118010 is shown.
            if (GameData.VIPLevel < 12)
            {
                //未达到VIP最高等级，显示下一等级可额外进行的装备升级次数
                goVip.transform.FindChild("Vip_v3").GetComponent<UILabel>().text =
                    StaticTableData.GetTips(105036) + "[FFFFFF]" + StaticTableData.GetTips(118004) + (int)(GameData.VIPLevel + 1) + "[-]"
                    + StaticTableData.GetTips(105037)
                    + "[FFFFFF]" +
                    StaticTableData.Get_VIP_ForKey((GameData.VIPLevel + 1).ToString()).Get_StrValue_ForKey("EquipUpgradeMax")
                    + "[-]" + StaticTableData.GetTips(105038);
            }
            else
            {
                //已达到VIP的最高程度
                goVip.transform.FindChild("Vip_v3").GetComponent<UILabel>().text = StaticTableData.GetTips(118010);

            }
        }
        #endregion
        
       
        // A fresh card with the same ID at level + 1 supplies the preview column. For example, a
        // level 4 card is compared with a level 5 copy, and the chosen card itself is not changed.
        TempLvEquip = EquipCard.CreatEquipCard(ChooseEquipCard.Get_string_ID(), ChooseEquipCard.Get_int_Level()+1);
        // The first positive stat picks the row, in the order attack, defence, HP, speed. The same
        // stat is read from both the current and the preview card.
        if (ChooseEquipCard.Get_int_SumAtk() > 0)
        {
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104009.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName2] as UILabel).text = StaticTableData.GetTips(104009.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_Atk().ToString();
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue2] as UILabel).text = TempLvEquip.Get_int_Atk().ToString();
        }
        else if (ChooseEquipCard.Get_int_SumDef() > 0)
        {
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104013.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName2] as UILabel).text = StaticTableData.GetTips(104013.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_Def().ToString();
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue2] as UILabel).text = TempLvEquip.Get_int_Def().ToString();
        }
        else if (ChooseEquipCard.Get_int_SumMaxHp() > 0)
        {
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104007.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName2] as UILabel).text = StaticTableData.GetTips(104007.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_SumMaxHp().ToString();
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue2] as UILabel).text = TempLvEquip.Get_int_SumMaxHp().ToString();
        }
        else if (ChooseEquipCard.Get_int_SumSpeed() > 0)
        {
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName] as UILabel).text = StaticTableData.GetTips(104015.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValueName2] as UILabel).text = StaticTableData.GetTips(104015.ToString());
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue] as UILabel).text = ChooseEquipCard.Get_int_SumSpeed().ToString();
            (ActorUIManager.mStrengValueList[(int)StrengPanel.EquipAXDValue2] as UILabel).text = TempLvEquip.Get_int_SumSpeed().ToString();
        }
    }

    /// <summary>
    /// Returns a copy of the bag list for aEype without the qualities whose box is unchecked.
    /// mStar[i] == 0 removes cards of quality i + 1; for example, boxes {1, 0, 1} remove quality 2.
    /// </summary>
    public static ArrayList SiftEquipBag(ENUM_EquipType aEype)
    {
        ArrayList aList = Bag.GetBagInstance().Get_AList_EquipBag(aEype);
        //debug
        Debug.Log("EquipBag count is " +aList.Count);
        // ArrayList.Clone makes a shallow copy, so the removals below leave the bag's own list
        // intact. The cards themselves are shared.
        ArrayList bList = (aList.Clone() as ArrayList);
        
        for (int i = 0; i < CheckBoxMessage.mStar.Length; i++)
        {
            //debug
            Debug.Log("CheckBoxMessage.mStar is " +CheckBoxMessage.mStar[i]);
            if (CheckBoxMessage.mStar[i] == 0)
            {
                // Iterates backwards so that RemoveAt does not shift an unvisited entry into an
                // index the loop has already passed.
                for (int j = bList.Count - 1; j >= 0; j--)
                {
                    //debug
                    Debug.Log((int)(bList[j]as EquipCard).Get_enum_Quality());
                    if ((int)(bList[j] as EquipCard).Get_enum_Quality() == i + 1)
                    {
                        bList.RemoveAt(j);
                    }
                }
            }
        }
        return bList;
    }

    /// <summary>
    /// Opens the skill tip panel first, then hides the UnLoad and UpSkill buttons, so the view-only
    /// state is applied after the panel is shown.
    /// </summary>
    public static void SkillTipPanelIsOnlyShow()
    {
        ActorUIManager.openPanelByIndex((int)ActorUIManager.PanelIndex.SkillTip);
        (ActorUIManager.mSpecialBtnList[(int)SpecialBtn.UnLoad] as GameObject).SetActiveRecursively(false);
        (ActorUIManager.mSpecialBtnList[(int)SpecialBtn.UpSkill] as GameObject).SetActiveRecursively(false);
        
    }

    /// <summary>
    /// Builds a new list, rather than filtering a copy. For each checked box (mStar[i] == 1), it
    /// adds the cards of quality i + 1 whose fid is 0. The result is grouped by box order, not bag
    /// order. With no box checked, it is empty.
    /// </summary>
    public static ArrayList SiftSellEquip()
    {
        ArrayList _equipList = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All);
        ArrayList _sellEquipList = new ArrayList();
        for (int i = 0; i < CheckBoxMessage.mStar.Length; i++)
        {
            Debug.Log("CheckBoxMessage.mStar is " + CheckBoxMessage.mStar[i]);
            if (CheckBoxMessage.mStar[i] == 1)
            {
                for (int j = 0; j < _equipList.Count; j++)
                {
                    // fid == 0 excludes cards with an owner slot, since the suit code treats fid -
                    // 1 as a team index.
                    if ((int)(_equipList[j] as EquipCard).Get_enum_Quality() == i + 1&&(_equipList[j] as EquipCard).fid == 0)
                    {
                        _sellEquipList.Add(_equipList[j]as EquipCard);

                    }
                }
            }
        }
        return _sellEquipList;
    }


    /// <summary>
    /// Same filter as SiftEquipBag, applied to a skill list passed in and keyed on Skill.Quality.
    /// The input list is cloned, so the caller's list is not changed.
    /// </summary>
    public static ArrayList SiftSkillBag(ArrayList aSkillBag)
    {
        Debug.Log("aSkillBag.count is "+aSkillBag.Count);
        ArrayList bList = (aSkillBag.Clone() as ArrayList);

        for (int i = 0; i < CheckBoxMessage.mStar.Length; i++)
        {
            //debug
            Debug.Log("CheckBoxMessage.mStar is " + CheckBoxMessage.mStar[i]);
            if (CheckBoxMessage.mStar[i] == 0)
            {
                // Backward walk for the same reason as in SiftEquipBag: removals must not skip an
                // entry.
                for (int j = bList.Count - 1; j >= 0; j--)
                {
                    //debug
                    Debug.Log((bList[j] as Skill).Quality);
                    if ((bList[j] as Skill).Quality == i + 1)
                    {
                        bList.RemoveAt(j);
                    }
                }
            }
        }

        Debug.Log("SiftBag.count is "+bList.Count);
        return bList;
    }

    /// <summary>
    /// Returns all bag skills except the one whose UId equals uId and any with RelationIndex of 0
    /// or more. Unchecked star qualities are then removed, and the remainder is returned as an
    /// array.
    /// </summary>
    public static Skill [] SiftUpSkillBag(string uId)
    {
        ArrayList aList = Bag.GetBagInstance().GetAListAllSkills().Clone() as ArrayList;
        //过滤被装备技能-自已
        for (int i = aList.Count - 1; i >= 0; i--)
        {
            // A RelationIndex of -1 or below keeps the skill, while any value of 0 or more drops
            // it, together with the skill being upgraded itself.
            if ((aList[i] as Skill).UId == uId || (aList[i] as Skill).RelationIndex >= 0)
            {
                aList.RemoveAt(i);
            }
        }

        for (int i = 0; i < CheckBoxMessage.mStar.Length; i++)
        {
            Debug.Log("CheckBoxMessage.mStar is " + CheckBoxMessage.mStar[i]);
            if (CheckBoxMessage.mStar[i] == 0)
            {
                for (int j = aList.Count - 1; j >= 0; j--)
                {
                    Debug.Log((aList[j] as Skill).Quality);
                    if ((aList[j] as Skill).Quality == i + 1)
                    {
                        aList.RemoveAt(j);
                    }
                }
            }
        }
        // The array is sized to the filtered count, so CopyTo fills it exactly. An empty result
        // gives a zero-length array, not null.
        Skill[] skillS = new Skill[aList.Count];
        aList.CopyTo(skillS);
        return skillS;
    }


    /// <summary>
    /// Copies the array into a new ArrayList in the same order. A null or empty input returns null
    /// rather than an empty list, so callers must handle null.
    /// </summary>
    public static ArrayList SkillSToSAList(Skill[] aSkills)
    {
        if (aSkills==null||aSkills.Length==0)
        {
            return null;
        }
        ArrayList ret = new ArrayList();
        for (int i = 0; i < aSkills.Length; i++)
        {
            ret.Add(aSkills[i]);
        }
        return ret;
    }

}
