/*
 * Handles clicks on the actor, equipment, skill, item, engagement and snatch screens, and turns
 * horizontal mouse drags into scroll messages. myPress acts on a release and picks one branch by
 * matching the button GameObject's name; several branches parse a number from the end of that
 * name. Most branches read or set static selection state on ActorUIManager and ActorDataManager,
 * open a panel by index, and build and send a network message. Where a confirmation is needed, a
 * private method of this class such as SellEquip or ConfirmUpdateSkill is handed to TipsManager to
 * do the send. Update records mouse positions each frame for the swipe check and also drives
 * ActorUIManager.Update.
 */
using UnityEngine;
using System.Collections;
using System;
/// <summary>
/// One instance sits on each clickable object, and its behaviour is chosen by gameObject.name, so
/// renaming an object in the scene changes or removes what its click does.
/// </summary>
public class ActorUIButton: ButtonParent
{
	
 
    /// <summary>
    /// Mouse x at the last left-button press; with endx it decides the swipe, which counts only
    /// when the two differ by more than 20 pixels.
    /// </summary>
    float startx = 0;
    float endx = 0;
    /// <summary>
    /// Set on every myPress call, press or release alike, and cleared only after a swipe is
    /// handled, so Update sends scroll messages only for a button that has been pressed.
    /// </summary>
    bool mIspress = false;
	
	/// <summary>
	/// Static, so it is shared by every button: a click on an mSkill entry sets it, and
	/// BtnEnsureSkill sends a skill change only while it is set, clearing it in both cases.
	/// </summary>
	public  static bool isChangeSkill = false;
	
    /// <summary>
    /// Branch order matters because broad Contains and StartsWith tests also match more specific
    /// names. ButtonX_OLMsg is tested before ButtonX, mComSkill (which contains mSkill) before
    /// mSkill, and engageSelectParent before engageSelect.
    /// </summary>
    public override void myPress(bool isPress)
    {
        mIspress = true;
        // Only the release (isPress false) performs an action; the press itself only sets
        // mIspress.
        if (!isPress)
        {
			// While this flag is set, every release is ignored here, including the single
			// strengthen button that would clear it.
			if (EquipAddStarMsg.multiLevelUp)
			{
				return;
			}
			
            if (gameObject.name == "BtnChangeActore" || gameObject.name == "actorId")
            {
				// On the adventure map a tip is shown instead of opening the actor panel.
				if (GameManager.GetState() == state.AdventureMap)
				{
					TipsManager.openMidTip(StaticTableData.GetTips(103082), string.Empty, null);
					return;
				}
				// The isHasPanelOpen guards that recur through this handler make clicks do nothing
				// while a panel is open.
				if (ActorUIManager.isHasPanelOpen() || (state.AdventureMap == GameManager.GetState()))
				{
					return;
				}
                // Panel 11 is opened first and then filled with the engagement list.
                ActorUIManager.openPanelByIndex(11);
                ActorUIManager.initEngageListData();
            }
            else if (gameObject.name.StartsWith("Skill") && !gameObject.name.Contains("Slot"))
            {
				// Acts only when no panel is open and the sprite of the bid child is Grab.
				if( !ActorUIManager.isHasPanelOpen() && gameObject.transform.Find ("bid").GetComponent<UISprite>().spriteName == "Grab" )
				{
	                // Skill3 yields 3, read after the five-letter prefix.
	                int index = Convert.ToInt32(gameObject.name.Substring(5));
					int Ftype = SkillResearch.GetInstance().GetSkillFormula(ActorUIManager.mCurSelectSkillIndex).GetFragmentKind();
					// The number is remapped by the fragment kind of the selected skill formula.
					// For kind 4, numbers above 2 shift down by one (Skill3 becomes 2, Skill4
					// becomes 3). For kind 5, Skill5 becomes 4. Other kinds keep the number.
					switch(Ftype)
					{
					case 4:
	                    if(index>2)  index--;
						break;
					case 5:
	                    if(index==5)  index=4;
						break;
					}
				
	                // The number is stored statically so that the snatch list request sent just
	                // below can use it.
	                MsgSnatchList.index = index;
	                ActorUIManager.mComEffect.SetActiveRecursively(false);
	                SnatchLogic.SendSnatchList();
				}
				
            }
            else if (gameObject.name.StartsWith("BtnGrab"))
            {
                MsgSnatchStart msg = new MsgSnatchStart();
				// Only the last character is parsed: BtnGrab3 picks competitor 3, so the names
				// must end in a single digit.
				int index = Convert.ToInt32(( gameObject.name.Substring(gameObject.name.Length-1) ));
                msg.SetCompetitor(index.ToString());
                msg.Send();
            }
            else if (gameObject.name == "ButtonX_OLMsg")
            {
                MsgManager.closeSystemMessage();
            }
            else if (gameObject.name == "ButtonX_PVPMsg")
            {
                PVPMsgManager.closePVPMessage();
            }
            else if (gameObject.name == "BtnComX" || gameObject.name.StartsWith("ButtonX"))
            {
				if (ActorUIManager.isHasPanelOpen())
				{
					return;
				}
				
				// Closing resets shared state in this order: the result exit type, the arena view
				// if it is active, the equipment draw data, and then the current UI and the actor
				// pages.
				if( GameManager._resultExitType != -1 )
				{
					GameManager._resultExitType = -1;
				}
				
				if(ArenaViewEmulantLogic.Get().isArenaViewEmulant == true)
				{
					ArenaViewEmulant.instance.closeArenaViewEmulant();
				}
				
				GEquipDraw.resetData();
				GameManager.CloseNowUI();
				ActorUIManager.ClosePages();
            }
            else if (gameObject.name == "BtnComSkill")
            {
                if(!ActorUIManager.isHasPanelOpen())
				{
                	ActorUIManager.Compose();
				}
            }
            else if (gameObject.name == "Image Button_Army")
            {
				if (ActorUIManager.isHasPanelOpen())
				{
					return;
				}
				
                // Panel 12 is opened and then filled with the engagement tab list.
                ActorUIManager.openPanelByIndex(12);
                ActorUIManager.initEngageTabListData();
            }
            else if (gameObject.name == "BtnUnEngage")
            {
                // The selected entry is found through mEngageKeys at mSelectEngageIndex. An actor
                // in the army gets a tip instead of a dismissal prompt, and an empty list does
                // nothing.
                if (EngageData._engageList.Count > 0 && !ActorUIManager.isInArmy(ActorUIManager.mEngageKeys[ActorUIManager.mSelectEngageIndex]))
                {
                    // The prompt text is tip text, then the actor's name, then tip text; accepting
                    // it calls ensureUnengage.
                    string ensure = StaticTableData.GetTips(110009.ToString()) + ((EngageActor)EngageData._engageList[ActorUIManager.mEngageKeys[ActorUIManager.mSelectEngageIndex]])._name + StaticTableData.GetTips(110010.ToString());
                    TipsManager.openTip(ensure, string.Empty, new TipsManager.ButtonSubmit(ensureUnengage), null);
                }
				else if (EngageData._engageList.Count > 0 && ActorUIManager.isInArmy(ActorUIManager.mEngageKeys[ActorUIManager.mSelectEngageIndex]))
				{
					TipsManager.openMidTip(StaticTableData.GetTips("110015"), string.Empty, null);
				}
            }
            else if (gameObject.name.Contains("EquipSlot"))
            {
				// EquipSuitBtnType records where the equipment was chosen: 1 for a body slot, 2
				// for the mEquip list, 0 for the bag pages. It is set here even when the guard
				// below returns.
				ActorDataManager.EquipSuitBtnType = 1;
				if (ActorUIManager.isHasPanelOpen() || ActorDataManager.role == null)
				{
					return;
				}
                // EquipSlot2 yields 2 after the nine-letter prefix. selectEquipBody gets this
                // 1-based number, while the role's equipment list is read with the 0-based index.
                int type = Convert.ToInt32(gameObject.name.Substring(9));
                ActorUIManager.selectEquipBody(type);
                // Only EquipSlot1 to EquipSlot5 set a type and a card. Any other number sets the
                // type All and leaves the previously chosen card in place.
                switch (gameObject.name)
                {
                    case "EquipSlot1":
					{
						if (ActorDataManager.role != null)
						{
	                        ActorDataManager.EquipType = ENUM_EquipType.Weapon;
	                        ActorDataManager.ChooseEquipCard = ActorDataManager.role.Get_EquipCardS_EquipList()[0];
						}
					}
                        break;
                    case "EquipSlot2":
					{
						if (ActorDataManager.role != null)
						{
	                        ActorDataManager.EquipType = ENUM_EquipType.Armet;
	                        ActorDataManager.ChooseEquipCard = ActorDataManager.role.Get_EquipCardS_EquipList()[1];
						}
					}
                        break;
                    case "EquipSlot3":
					{
						if (ActorDataManager.role != null)
						{
	                        ActorDataManager.EquipType = ENUM_EquipType.Cuirass;
	                        ActorDataManager.ChooseEquipCard = ActorDataManager.role.Get_EquipCardS_EquipList()[2];
						}
					}
                        break;
                    case "EquipSlot4":
					{
						if (ActorDataManager.role != null)
						{
	                        ActorDataManager.EquipType = ENUM_EquipType.Glove;
	                        ActorDataManager.ChooseEquipCard = ActorDataManager.role.Get_EquipCardS_EquipList()[3];
						}
					}
                        break;
                    case "EquipSlot5":
					{
						if (ActorDataManager.role != null)
						{
	                        ActorDataManager.EquipType = ENUM_EquipType.Ornament;
	                        ActorDataManager.ChooseEquipCard = ActorDataManager.role.Get_EquipCardS_EquipList()[4];
						}
					}
                        break;

                    default:
                        ActorDataManager.EquipType = ENUM_EquipType.All;
                        break;
                }
                // An empty slot opens selection panel 1 with bag equipment of the slot's type. A
                // filled slot opens the equipment tip of type 0, unless a panel is already open.
                if (ActorDataManager.ChooseEquipCard == null)
                {
                    ActorUIManager.openPanelByIndex(1);
                    // The bag is filtered by the type set above, which is All for an unknown slot.
                    ArrayList tempEquipS = Bag.GetBagInstance().Get_AList_EquipBag(ActorDataManager.EquipType);
                    ActorUIManager.initEquipSelectList(tempEquipS);
                }
                else
                {
                    if (!ActorUIManager.isHasPanelOpen())
                    {
                        ActorUIManager.openEquipTipByType(0);
                        ActorDataManager.DataWithETip(false);
                    }
                }

            }
            else if (gameObject.name.Contains("SkillSlot"))
            {
				if (ActorDataManager.role == null)
				{
					return;
				}
				
                if (!ActorUIManager.isHasPanelOpen())
                {
                    // SkillSlot2 yields 2; the skill list and isNullSelectSkill both use type - 1.
                    int type = Convert.ToInt32(gameObject.name.Substring(9));
                    ActorUIManager.selectSkillBody(type);
                    // When isNullSelectSkill returns true, the slot's skill is shown in tip panel
                    // 6, using tip type 1 for the first slot and type 0 for the others. Otherwise
                    // the chosen skill is cleared and selection panel 5 opens.
                    if (ActorDataManager.isNullSelectSkill(type - 1))
                    {
                        ActorUIManager.openPanelByIndex(6);
                        // The skill is taken from the selected head's skill list at the same
                        // 0-based slot that isNullSelectSkill checked.
                        ActorDataManager.ChooseSkill = HeroTeam.Get().RoleTeam[ActorUIManager.mCurSelectHead].Get_SkillList()[type - 1];
                        ActorUIManager.UpdateSkillTip(ActorDataManager.ChooseSkill);
                        if (type - 1 == 0)
                        {
                            ActorUIManager.openSkillTipByType(1);
                        }
                        else
                        {
                            ActorUIManager.openSkillTipByType(0);
                        }

                    }
                    else
                    {
                        ActorDataManager.ChooseSkill = null;
                        ActorUIManager.openPanelByIndex(5);
                        ActorUIManager.initSkillSelectList();
                    }
                }
            }
            else if (gameObject.name == "BtnChangeEquip")
            {
                // With _equipState 0 the button opens the selection list. Otherwise it sells the
                // chosen card, asking first when its quality is Purple or higher and selling
                // directly below that.
                if (ActorUIManager._equipState == 0)
                {
                    ActorUIManager.openPanelByIndex(1);
                    ArrayList tempEquipS = Bag.GetBagInstance().Get_AList_EquipBag(ActorDataManager.EquipType);
                    ActorUIManager.initEquipSelectList(tempEquipS);
                }
                else
                {
                    if (ActorDataManager.ChooseEquipCard.Get_enum_Quality() >= ENUM_Quality.Purple)
                    {
                        TipsManager.openTip(StaticTableData.GetTips("104072"), string.Empty, new TipsManager.ButtonSubmit(SellEquip), null);
                    }
                    else
                    {
                        EquipMsgLogic.Get().sendEquipSellMsg();
                    }

                }
            }
            else if (gameObject.name == "BctUpEquip")
            {
                ActorUIManager.openPanelByIndex(7);
                ActorDataManager.DataWithEquipLevelUp();
            }
            else if (gameObject.name == "BtnChangeSkill")
            {
                ActorUIManager.openPanelByIndex(5);
                ActorUIManager.initSkillSelectList();
            }
            else if (gameObject.name == "BtnUpSkill")
            {
                // The skill to upgrade is captured before panel 8 opens, so that
                // BtnEnsureUpdateSkill and ConfirmUpdateSkill later read the same skill.
                ActorUIManager.skillUpgrading = ActorDataManager.ChooseSkill;
                ActorUIManager.openPanelByIndex(8);
                ActorUIManager.initUpdateSkillList(false);
                ActorUIManager.updateUpSkillist();
            }
            else if (gameObject.name.Contains("head"))
            {
                if (!ActorUIManager.isHasPanelOpen())
                {
                    // head2 yields 2, a 1-based team position.
                    int index = Convert.ToInt32(gameObject.name.Substring(4));
                    // In arena view mode, positions 1 to 3 select that role and show entry
                    // position - 1 of the arena team; any other number does nothing in this mode.
                    if (ArenaViewEmulantLogic.Get().isArenaViewEmulant == true)
                    {
                        if (index == 1)
                        {
                            ArenaViewEmulantLogic.Get().ArenaViewEmulantSelectRole = (int)ArenaViewEmulantLogic.ArenaViewEmulantRoleSelect.RoleOne;
                            ArenaViewEmulant.Get().initArenaViewEmulant();
                            ArenaViewEmulant.Get().showArenaViewEmulant(ArenaViewEmulantLogic.Get().ATeam.RoleTeam, 0);
                        }
                        else if (index == 2)
                        {
                            ArenaViewEmulantLogic.Get().ArenaViewEmulantSelectRole = (int)ArenaViewEmulantLogic.ArenaViewEmulantRoleSelect.RoleTwo;
                            ArenaViewEmulant.Get().initArenaViewEmulant();
                            ArenaViewEmulant.Get().showArenaViewEmulant(ArenaViewEmulantLogic.Get().ATeam.RoleTeam, 1);
                        }
                        else if (index == 3)
                        {
                            ArenaViewEmulantLogic.Get().ArenaViewEmulantSelectRole = (int)ArenaViewEmulantLogic.ArenaViewEmulantRoleSelect.RoleThree;
                            ArenaViewEmulant.Get().initArenaViewEmulant();
                            ArenaViewEmulant.Get().showArenaViewEmulant(ArenaViewEmulantLogic.Get().ATeam.RoleTeam, 2);
                        }
                    }
                    else
                    {
                        // Outside arena view the 1-based number goes to setSelectActorInfo, the
                        // same call sortActor makes after a swap.
                        ActorUIManager.setSelectActorInfo(index);
                    }


                }
            }
            else if (gameObject.name.Contains("mComSkill"))
            {
                // mComSkill4 yields 4, used as the formula index.
                int index = Convert.ToInt32(gameObject.name.Substring(9));
                // Clicking the formula whose skill is already chosen only refreshes its tip. Any
                // other formula becomes selected, and the compose effect is hidden.
                if (ActorDataManager.ChooseSkill == SkillResearch.GetInstance().GetSkillFormula(index).GetSkill())
                {
                    ActorUIManager.UpdateSkillTip(ActorDataManager.ChooseSkill);
                    ActorDataManager.SkillTipPanelIsOnlyShow();
                }
                else
                {
                    ActorUIManager.setSelectComSkill(index);
                    ActorUIManager.mComEffect.SetActiveRecursively(false);
                }

            }
            else if (gameObject.name.Contains("mSkill"))
            {
                // Selecting a list skill sets isChangeSkill so that BtnEnsureSkill will send the
                // change.
                int index = Convert.ToInt32(gameObject.name.Substring(6));
                ActorUIManager.setSelectSkill(index);
                isChangeSkill = true;
            }
            else if (gameObject.name.Contains("mEquip"))
            {
				ActorDataManager.EquipSuitBtnType = 2;
                // mEquip2 yields 2 after the six-letter prefix.
                int index = Convert.ToInt32(gameObject.name.Substring(6));
                ActorUIManager.setSelectEquip(index);

            }
            else if (gameObject.name.Contains("mUPSkill"))
            {
                // mUPSkill1 yields 1 after the eight-letter prefix.
                int index = Convert.ToInt32(gameObject.name.Substring(8));
                ActorUIManager.setSelectUpdateSkill(index);
            }
            else if (gameObject.name == "BtnEnsureEquip")
            {
                // The equipment is equipped only when both a role and a chosen card exist;
                // otherwise the click does nothing.
                if (ActorDataManager.role != null && ActorDataManager.ChooseEquipCard != null)
                {
                    ActorDataManager.role.AddEquip(ActorDataManager.ChooseEquipCard);
                }
            }
            else if (gameObject.name == "BtnEnsureSkill")
            {
                if (isChangeSkill)
                {
                    // Nothing is sent when the sifted list is null or empty, but the flag is still
                    // cleared below.
                    if (null != ActorUIManager.SiftSkillS && ActorUIManager.SiftSkillS.Length > 0)
                    {
                        SkillEquipMsg msg = new SkillEquipMsg();
                        Debug.Log(ActorUIManager.mCurSelectSkillIndex + "      " + ActorUIManager.mCurSelectSkillSlot);
                        Skill oldSkill = HeroTeam.Get().RoleTeam[ActorUIManager.mCurSelectHead].Get_SkillList()[ActorUIManager.mCurSelectSkillSlot];
                        // An empty slot is sent with old id 0. The head goes 1-based and the slot
                        // is offset by 5, so head 0 and slot 1 are sent as 1 and 6.
                        msg.SetSkillData(oldSkill == null ? "0" : oldSkill.UId, ActorUIManager.SiftSkillS[ActorUIManager.mCurSelectSkillIndex].UId, (ActorUIManager.mCurSelectHead + 1).ToString(), (ActorUIManager.mCurSelectSkillSlot + 5).ToString());
                        msg.Send();
                    }
                    isChangeSkill = false;
                }
                else
                {
                    isChangeSkill = false;
                }
            }
            else if (gameObject.name == "BtnEnsureUpdateSkill")
            {
                // The feeding skills are copied into parallel id and quality arrays. If any skill
                // has quality 4 or more, a confirmation tip runs ConfirmUpdateSkill on accept
                // instead of sending here.
                string[] skillIds = new string[ActorUIManager.skillUpdateStuff.Count];
                string[] skillQuality = new string[ActorUIManager.skillUpdateStuff.Count];
                bool isHasLaser = false;
                for (int i = 0; i < skillIds.Length; i++)
                {
                    skillIds[i] = ((Skill)ActorUIManager.skillUpdateStuff[i]).UId;
                    skillQuality[i] = ((Skill)ActorUIManager.skillUpdateStuff[i]).Quality.ToString();

                    Debug.Log(skillQuality[i]);
                    if (((Skill)ActorUIManager.skillUpdateStuff[i]).Quality >= 4)
                    {
                        isHasLaser = true;
                    }
                }
                if (!isHasLaser)
                {
                    // With no feeding skills nothing is sent.
                    if (skillIds.Length > 0)
                    {
                        // The role's first genius skill goes through GSkillEquipMsg keyed by the
                        // role id. Any other skill goes through SkillUpgradeMsg keyed by its UId.
                        // IsGenius records which path was taken.
                        if (ActorUIManager.skillUpgrading == ActorDataManager.role.Get_SkillS_Genius()[0])
                        {
                            Debug.Log("skill is genius");
                            ActorDataManager.IsGenius = true;
                            GSkillEquipMsg msg = new GSkillEquipMsg();
                            msg.SetGSkillUpgradeData(ActorDataManager.role.Get_string_ID(), ActorUIManager.skillUpgrading.Quality.ToString(), skillIds, skillQuality);
                            msg.Send();
                        }
                        else
                        {
                            Debug.Log("skill not genius");
                            ActorDataManager.IsGenius = false;
                            SkillUpgradeMsg msg = new SkillUpgradeMsg();
                            msg.SetSkillUpgradeData(ActorUIManager.skillUpgrading.UId, ActorUIManager.skillUpgrading.Quality.ToString(), skillIds, skillQuality);
                            msg.Send();
                        }

                    }
                }
                else
                {
                    TipsManager.openTip(StaticTableData.GetTips("106035"), string.Empty, new TipsManager.ButtonSubmit(ConfirmUpdateSkill), null);
                }

            }
            else if (gameObject.name == "BtnStrengEquip")
            {
				// Without a chosen card no request is sent.
				if (ActorDataManager.ChooseEquipCard == null)
				{
					Debug.Log("LvEquip is null");
					return;
				}
				
				// GEquipDraw.mStartAni 经济装备正在展示，不可以重复请求
				if(GEquipDraw.mStartAni)
				{
					return;
				}
				// The one-step and ten-step buttons send the same request; the value of
				// multiLevelUp is their only difference.
				EquipAddStarMsg.multiLevelUp = false;
                EquipMsgLogic.Get().sendUpgradeStarMsg();
            }
			else if (gameObject.name == "BtnStrengEquip10")
			{
				Debug.Log("********10");
				if (ActorDataManager.ChooseEquipCard == null)
				{
					Debug.Log("LvEquip is null");
					return;
				}
				// GEquipDraw.mStartAni 经济装备正在展示，不可以重复请求
				if(GEquipDraw.mStartAni)
				{
					return;
				}
				EquipAddStarMsg.multiLevelUp = true;
				EquipMsgLogic.Get().sendUpgradeStarMsg();
			}
            else if (gameObject.name == "Image Button_Item")
            {
				if (ActorUIManager.isHasPanelOpen())
				{
					return;
				}
                ActorUIManager.openItemTab();
                // mDelegatePage is called only when it is assigned.
                if (PageContents.mDelegatePage != null)
                {
                    PageContents.mDelegatePage();
                }
            }
            else if (gameObject.name == "Image Button_Role")
            {
				if (ActorUIManager.isHasPanelOpen())
				{
					return;
				}
                ActorUIManager.openRoleTab();
                ActorDataManager.DataWithRolePanel(0);
            }
            else if (gameObject.name == "BtnCardItem")
            {
                // The item, skill and equipment cards pass 0, 1 and 2, the same numbers the page_
                // branch compares with mCurSelectTabIndex.
                ActorUIManager.setTabInItem(0);
                ActorUIManager.setItemBtnShow(0);
            }
            else if (gameObject.name == "BtnCardSkill")
            {
                ActorUIManager.setTabInItem(1);
                ActorUIManager.setItemBtnShow(1);
            }
            else if (gameObject.name == "BtnCardEquip")
            {
                ActorUIManager.setTabInItem(2);
                ActorUIManager.setItemBtnShow(2);
            }
            else if (gameObject.name == "BtnQuestion")
            {
                ActorUIManager.setTransferExp();
            }
            else if (gameObject.name.Contains("page_"))
            {
				if (ActorUIManager.isHasPanelOpen())
				{
					return;
				}
                // The number is read from the seventh character onward.
                int index = Convert.ToInt32(gameObject.name.Substring(6));
                
                // Each page holds 10 entries: on page 2, the button with index 3 maps to bag index
                // (2 - 1) * 10 + 3 = 13.
                int currentBagIndex = (MarkPageForData.getInstance().mCurPage-1) * 10 + index;
                MarkPageForData.mMaxIndex = currentBagIndex;
                // Tab 0 shows an item prop, tab 1 a skill and tab 2 equipment. Each branch sets
                // the chosen data, opens its tip and then marks the entry in PageContents.
                if (ActorUIManager.mCurSelectTabIndex == 0)
                {
                    ActorUIManager.openPanelByIndex(10);

                    ActorUIManager.initPropTipList(Bag.GetBagInstance()._propBagId[currentBagIndex]);
                    PageContents.selectItem((int)index);
                }
                if (ActorUIManager.mCurSelectTabIndex == 1)
                {
                    ActorDataManager.IsGenius = false;
                    ActorUIManager.openPanelByIndex(6);

                    // The cast gives null when the bag entry is not a Skill.
                    ActorDataManager.ChooseSkill = MarkPageForData.getInstance().mCruSkillbag[currentBagIndex] as Skill;
                    ActorUIManager.UpdateSkillTip(ActorDataManager.ChooseSkill);
                    ActorUIManager.openSkillTipByType(1);
                    PageContents.selectSkill((int)index);
                }
                if (ActorUIManager.mCurSelectTabIndex == 2)
                {
					ActorDataManager.EquipSuitBtnType = 0;
                    
                    ArrayList tempBag = MarkPageForData.getInstance().mCurBag;
                    // The card is taken from mCurBag at the same bag index; an entry that is not
                    // equipment gives null.
                    ActorDataManager.ChooseEquipCard = tempBag[currentBagIndex] as EquipCard;

                    ActorDataManager.DataWithETip(false);
                    ActorUIManager.openEquipTipByType(1);
                    PageContents.selectEquip((int)index);
                }
            }
            else if (gameObject.name == "btnCommon")
            {
                // Both inherit buttons send the same inheritor and parent; only the last flag
                // differs, false for common and true for exclusive.
                RoleInheritMsg msg = new RoleInheritMsg();
                msg.SetData(ActorUIManager.strInheritor, ActorUIManager.strParent, false);
                msg.Send();
            }
            else if (gameObject.name == "btnExclusive")
            {
                RoleInheritMsg msg = new RoleInheritMsg();
                msg.SetData(ActorUIManager.strInheritor, ActorUIManager.strParent, true);
                msg.Send();
            }
            else if (gameObject.name.StartsWith("engageSelectParent"))
            {
                // engageSelectParent2 yields 2 after the 18-character prefix. This test must stay
                // before the engageSelect test, which would also match this name.
                int index = Convert.ToInt32(gameObject.name.Substring(18));
                ActorUIManager.SetParent(index);
            }
            else if (gameObject.name.Contains("engageSelect"))
            {

                // engageSelect3 yields 3 after the 12-character prefix.
                int index = Convert.ToInt32(gameObject.name.Substring(12));
                ActorUIManager.selectEngage(index);

            }
            else if (gameObject.name.Contains("engageTabSelect"))
            {
                // engageTabSelect1 yields 1 after the 15-character prefix.
                int index = Convert.ToInt32(gameObject.name.Substring(15));
                ActorUIManager.selectTabEngage(index);

            }
            else if (gameObject.name.Contains("BtnEnsureJoinEngage"))
            {
                // The join message is sent only when the list has entries.
                if (ActorUIManager.mListSize > 0)
                { 
                    EngageMsgLogic.Get().sendEngageJoinTeamMsg(); 
                }
                
            }
            else if (gameObject.name.Contains("BtnUseItem"))
            {
                UseItemWithItemID();
            }
            else if (gameObject.name == "changpos1")
            {
                // changpos1 swaps team slots 0 and 1; changpos2 swaps slots 1 and 2.
                sortActor(0);

            }
            else if (gameObject.name == "changpos2")
            {
                sortActor(1);

            }
            else if (gameObject.name == "BtnCardSellEquip")
            {
                // The five sift buttons pass 0 to 4 to changeTitleNamed and all open panel 13.
                // BtnEnsureSift handles mSiftType values 0 to 4.
                EquipVolumeSell.clearStarS();
                Debug.Log("ClearStarS");
                ActorUIManager.changeTitleNamed(0);
                ActorUIManager.openPanelByIndex(13);

            }
            else if (gameObject.name == "BtnCardSift")
            {
                ActorUIManager.changeTitleNamed(1);
                ActorUIManager.openPanelByIndex(13);
                Debug.Log("BtnCardSift--- SiftSkill");
            }
            else if (gameObject.name == "BtnSiftEquip")
            {
                ActorUIManager.changeTitleNamed(2);
                ActorUIManager.openPanelByIndex(13);
            }
            else if (gameObject.name == "BtnSiftSkill")
            {
                ActorUIManager.changeTitleNamed(3);
                ActorUIManager.openPanelByIndex(13);
            }
            else if (gameObject.name == "BtnSiftUpdateSkill")
            {
                ActorUIManager.changeTitleNamed(4);
                ActorUIManager.openPanelByIndex(13);
            }
            else if (gameObject.name == "BtnEnsureSift")
            {
                Debug.Log("msifttype is " + ActorUIManager.mSiftType);
                // StarS is cleared first, so that only the qualities found in this sift are
                // marked.
                EquipVolumeSell.clearStarS();
                switch (ActorUIManager.mSiftType)
                {
                    case 0:
                        {
                            // Case 0 marks in StarS each quality present in the sell list, one
                            // flag per quality from White to Yellow. If Purple or Yellow is
                            // present the player must confirm; otherwise the message is sent at
                            // once. An empty list only shows a tip.
                            ArrayList siftBagS = ActorDataManager.SiftSellEquip();
                            if (siftBagS.Count == 0)
                            {
                                TipsManager.openMidTip(StaticTableData.GetTips(104071.ToString()), string.Empty, null);
                            }
                            else
                            {
                                EquipVolumeSell msg = new EquipVolumeSell();
                                Debug.Log("ESiftBag.count is " + siftBagS.Count);
                                for (int i = 0; i < siftBagS.Count; i++)
                                {
                                    EquipCard tempEquip = siftBagS[i] as EquipCard;
                                    Debug.Log("TempEquip.Get_enum_Quality is " + tempEquip.Get_enum_Quality());
                                    switch (tempEquip.Get_enum_Quality())
                                    {
                                        case ENUM_Quality.White:
                                            EquipVolumeSell.StarS[0] = 1;
                                            break;
                                        case ENUM_Quality.Green:
                                            EquipVolumeSell.StarS[1] = 1;

                                            break;
                                        case ENUM_Quality.Blue:
                                            EquipVolumeSell.StarS[2] = 1;
                                            break;
                                        case ENUM_Quality.Purple:
                                            EquipVolumeSell.StarS[3] = 1;
                                            break;
                                        case ENUM_Quality.Yellow:
                                            EquipVolumeSell.StarS[4] = 1;
                                            break;
                                        default:
                                            Debug.Log("VSell EQuality is error");
                                            break;
                                    }
                                }
                                if (EquipVolumeSell.StarS[4] == 1 || EquipVolumeSell.StarS[3] == 1)
                                {
                                    TipsManager.openTip(StaticTableData.GetTips(104072.ToString()), string.Empty, new TipsManager.ButtonSubmit(ConfirmVSellEquipS), null);
                                }
                                else
                                {
                                    // The message built before the loop is sent only on this path;
                                    // the confirmed path sends a new one from ConfirmVSellEquipS.
                                    msg.Send();
                                }
                            }
                        }

                        break;
                    case 1:
                        {
							// Case 1 re-sifts the bag of the current tab and updates the page
							// counts; tab 0 is left as it is.
							if (ActorUIManager.mCurSelectTabIndex == 2)
							{
                            	Debug.Log("siftEquipBag");
                            	ArrayList siftBag = ActorDataManager.SiftEquipBag(ENUM_EquipType.All);
                            	MarkPageForData.getInstance().updateEquipNum(siftBag);
							}
							
							if (ActorUIManager.mCurSelectTabIndex == 1)
							{
								Debug.Log("siftSkillBag");
								ArrayList abag = Bag.GetBagInstance().GetAListAllSkills(); 
								ArrayList cbag = ActorDataManager.SiftSkillBag(abag);
								MarkPageForData.getInstance().updateSkillNum(cbag);
							}
                        }
                        break;
                    case 2:
                        // Cases 2 to 4 rebuild the equipment, skill or upgrade selection list
                        // through the sift filters.
                        ArrayList tempSiftBag = ActorDataManager.SiftEquipBag(ActorDataManager.EquipType);
                        ActorUIManager.initEquipSelectList(tempSiftBag);
                        break;
                    case 3:
                        ArrayList temps = ActorDataManager.SkillSToSAList(ActorUIManager.skillList);
                        ArrayList tempSS = ActorDataManager.SiftSkillBag(temps);
                        ActorUIManager.initSkillSelectList(tempSS);
                        break;
                    case 4:
                        ActorUIManager.initUpdateSkillList(true);
                        break;
                    default:
                        break;
                }
            }
            else if (gameObject.name == "BtnBackSift")
            {

            }
            else if (gameObject.name == "BtnUpdateGrap")
            {
                SnatchLogic.SendSnatchList();
            }
            else if (gameObject.name == "BtnTransferExpClose")
            {
                ActorUIManager.CloseTransferExp();
            }
            else if (gameObject.name.StartsWith("Change"))
            {
                // Change1 swaps seats 0 and 1, and any other Change name swaps seats 1 and 2. The
                // HP percentages and role indexes move together so they stay aligned, and then 0
                // or 1 is sent as the swap index.
                if (gameObject.name.EndsWith("1"))
                {
                    float precent = HeroTeam.Get().HPprecent[0];
                    HeroTeam.Get().HPprecent[0] = HeroTeam.Get().HPprecent[1];
                    HeroTeam.Get().HPprecent[1] = precent;
                    int changeroleIndex = GameManager._roleIndex[0];
                    GameManager._roleIndex[0] = GameManager._roleIndex[1];
                    GameManager._roleIndex[1] = changeroleIndex;
                    SeatSwapMsg snd = new SeatSwapMsg();
                    snd.m_SwBtIndex = 0;
                    snd.Send();
                }
                else
                {
                    float precent = HeroTeam.Get().HPprecent[1];
                    HeroTeam.Get().HPprecent[1] = HeroTeam.Get().HPprecent[2];
                    HeroTeam.Get().HPprecent[2] = precent;
                    int changeroleIndex = GameManager._roleIndex[1];
                    GameManager._roleIndex[1] = GameManager._roleIndex[2];
                    GameManager._roleIndex[2] = changeroleIndex;
					SeatSwapMsg snd = new SeatSwapMsg();
					snd.m_SwBtIndex = 1;
					snd.Send();
                }
            }
        }
    }
	
	
    /// <summary>
    /// Swaps adjacent team members: index 0 swaps slots 0 and 1, and any other index swaps slots 1
    /// and 2. It returns early when the later slot is empty, so an empty slot is never moved
    /// forward.
    /// </summary>
    public void sortActor(int index)
    {
        if (index == 0)
        {
            RoleCard tempRole = HeroTeam.Get().RoleTeam[1];
            if (tempRole == null)
            {
                return;
            }
            HeroTeam.Get().RoleTeam[1] = HeroTeam.Get().RoleTeam[0];
            HeroTeam.Get().RoleTeam[0] = tempRole;
        }
        else
        {
            RoleCard tempRole = HeroTeam.Get().RoleTeam[2];
            if (tempRole == null) 
            {
                return;
            }
            HeroTeam.Get().RoleTeam[2] = HeroTeam.Get().RoleTeam[1];
            HeroTeam.Get().RoleTeam[1] = tempRole;
        }
        // mCurSelectHead is 0-based, while setSelectActorInfo takes the 1-based number that a
        // headN button passes.
        ActorUIManager.setSelectActorInfo(ActorUIManager.mCurSelectHead + 1);

    }


    /// <summary>
    /// On mouse down the x position is stored. On mouse up, a move of more than 20 pixels after
    /// this button was pressed, with no panel open, sends scrollRight or scrollLeft. For example, a
    /// press at 100 and a release at 130 give +30, which sends scrollRight.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            endx = Input.mousePosition.x;
            if (Mathf.Abs(endx - startx) > 20 && mIspress && !ActorUIManager.isHasPanelOpen())
            {
                if (endx - startx > 0)
                {
                    // An object named back sends to its parent and any other object to its
                    // grandparent; DontRequireReceiver means a missing handler causes no error.
                    if (this.gameObject.name == "back")
                    {

                        this.gameObject.transform.parent.gameObject.SendMessage("scrollRight", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        this.gameObject.transform.parent.parent.gameObject.SendMessage("scrollRight", SendMessageOptions.DontRequireReceiver);
                    }
                }
                else
                {
                    if (this.gameObject.name == "back")
                    {

                        this.gameObject.transform.parent.gameObject.SendMessage("scrollLeft", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        this.gameObject.transform.parent.parent.gameObject.SendMessage("scrollLeft", SendMessageOptions.DontRequireReceiver);
                    }
                }
                // A move of 20 pixels or less skips this reset; mIspress then stays set and startx
                // is overwritten by the next press.
                endx = 0;
                startx = 0;
                mIspress = false;
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            startx = Input.mousePosition.x;
        }
        // Runs every frame from each active instance of this class.
        ActorUIManager.Update();
    }
    /// <summary>
    /// Accept callback of the dismissal prompt.
    /// </summary>
    void ensureUnengage()
    {
        EngageMsgLogic.Get().sendEngageFireMsg();

    }

    /// <summary>
    /// Accept callback of the bulk sale prompt; it sends a new EquipVolumeSell while StarS still
    /// holds the marks set in BtnEnsureSift.
    /// </summary>
    void ConfirmVSellEquipS()
    {
        EquipVolumeSell msg = new EquipVolumeSell();
        msg.Send();
    }
    /// <summary>
    /// Accept callback of the single-sale prompt for Purple or higher equipment.
    /// </summary>
    void SellEquip()
    {
        EquipMsgLogic.Get().sendEquipSellMsg();
    }
    private void UseItemWithItemID()
    {
        // When only one of the item remains, tip panel 10, the prop tip that the page_ branch
        // opens, is hidden before the item is used.
        if (Bag.GetBagInstance().getCurPropNum(ActorUIManager.mItemId) == 1)
        {
            if (((GameObject)ActorUIManager.mPanelList[10]).active)
            {
                ((GameObject)ActorUIManager.mPanelList[10]).SetActiveRecursively(false);
            }
        }
        // Items are dispatched by the FunctionID column of their table row. IDs 109, 110, 112 and
        // 113 send a bag-use message with the item id, and any other ID sends a plain use message.
        switch (StaticTableData.Get_Item_ForKey(ActorUIManager.mItemId).Get_StrValue_ForKey("FunctionID"))
        { 
            case "107":
            case "108":
                // Each of the six listed items needs at least one of its partner item, and the
                // partners pair up both ways; without the partner a tip is shown and nothing is
                // sent.
                switch (ActorUIManager.mItemId)
                {
                    case "1104000011":
                        if (Bag.GetBagInstance().getCurPropNum("1104000014") == 0)
                        {
                            TipsManager.openMidTip(StaticTableData.GetTips("115006"), string.Empty, null);
                        }
                        else
                        {
                            StoreMsgLogic.Get().sendUseItemMsg();
                        }
                        break;
                    case "1104000012":
                        if (Bag.GetBagInstance().getCurPropNum("1104000015") == 0)
                        {
                            TipsManager.openMidTip(StaticTableData.GetTips("115007"), string.Empty, null);
                        }
                        else
                        {
                            StoreMsgLogic.Get().sendUseItemMsg();
                        }
                        break;
                    case "1104000013":
                        if (Bag.GetBagInstance().getCurPropNum("1104000016") == 0)
                        {
                            TipsManager.openMidTip(StaticTableData.GetTips("115008"), string.Empty, null);
                        }
                        else
                        {
                            StoreMsgLogic.Get().sendUseItemMsg();
                        }
                        break;
                    case "1104000014":
                        if (Bag.GetBagInstance().getCurPropNum("1104000011") == 0)
                        {
                            TipsManager.openMidTip(StaticTableData.GetTips("115003"), string.Empty, null);
                        }
                        else
                        {
                            StoreMsgLogic.Get().sendUseItemMsg();
                        }
                        break;
                    case "1104000015":
                        if (Bag.GetBagInstance().getCurPropNum("1104000012") == 0)
                        {
                            TipsManager.openMidTip(StaticTableData.GetTips("115004"), string.Empty, null);
                        }
                        else
                        {
                            StoreMsgLogic.Get().sendUseItemMsg();
                        }
                        break;
                    case "1104000016":
                        if (Bag.GetBagInstance().getCurPropNum("1104000013") == 0)
                        {
                            TipsManager.openMidTip(StaticTableData.GetTips("115005"), string.Empty, null);
                        }
                        else
                        {
                            StoreMsgLogic.Get().sendUseItemMsg();
                        }
                        break;
                    default:
                        StoreMsgLogic.Get().sendUseItemMsg();
                        break;
                    }
                break;
            case "109":
            case "110":
            case "112":
            case "113":
                   StoreMsgLogic.Get().sendUseBagMsg(ActorUIManager.mItemId);
                break;
            default:
                StoreMsgLogic.Get().sendUseItemMsg();
                break;
        }


    }
    /// <summary>
    /// Accept callback of the high-quality feeding prompt. It rebuilds the id and quality arrays
    /// from skillUpdateStuff and sends the upgrade the way BtnEnsureUpdateSkill does, without the
    /// quality check.
    /// </summary>
    void ConfirmUpdateSkill()
    {
        string[] skillIds = new string[ActorUIManager.skillUpdateStuff.Count];
        string[] skillQuality = new string[ActorUIManager.skillUpdateStuff.Count];

        for (int i = 0; i < skillIds.Length; i++)
        {
            skillIds[i] = ((Skill)ActorUIManager.skillUpdateStuff[i]).UId;
            skillQuality[i] = ((Skill)ActorUIManager.skillUpdateStuff[i]).Quality.ToString();

        }
        if (skillIds.Length > 0)
        {
            if (ActorUIManager.skillUpgrading == ActorDataManager.role.Get_SkillS_Genius()[0])
            {
                Debug.Log("skill is genius");
                ActorDataManager.IsGenius = true;
                GSkillEquipMsg msg = new GSkillEquipMsg();
                msg.SetGSkillUpgradeData(ActorDataManager.role.Get_string_ID(), ActorUIManager.skillUpgrading.Quality.ToString(), skillIds, skillQuality);
                msg.Send();
            }
            else
            {
                Debug.Log("skill not genius");
                ActorDataManager.IsGenius = false;
                SkillUpgradeMsg msg = new SkillUpgradeMsg();
                msg.SetSkillUpgradeData(ActorUIManager.skillUpgrading.UId, ActorUIManager.skillUpgrading.Quality.ToString(), skillIds, skillQuality);
                msg.Send();
            }

        }
    }

}
