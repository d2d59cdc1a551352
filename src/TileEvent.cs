/// <summary>
/// Runs a one-time map event when the player stands on this tile, as a per-frame state machine
/// driven by trigger callbacks. OnTriggerEnter latches the player's Adventure and highlights the
/// tile. OnTriggerStay then moves mStep from Activate (pick, announce and apply the event) to
/// Effect (wait for animations, then finish, start a battle or open a reward UI) to UI (wait for UI
/// and battle to close, then finish or return to Effect once for a talent bonus). Done deactivates
/// the tile, releases the player and runs the optional script.
/// </summary>
public class TileEvent : TileBase
{
    public string scriptId;

    public UnityEngine.Texture2D mTextureU3D;
    public UnityEngine.Texture2D mHighlightU3D;

    public AdventureEvent mTypeU3D;

    private Adventure mAdventrue;
    private EventStep mStep;
    private bool mIsTalentShown;
    private UnityEngine.Texture2D mDefTexture;

    /// <summary>
    /// One message object is reused for every send. SetTileId is called right before each Send, so
    /// it carries this tile's name and the player's opposite direction.
    /// </summary>
    private OtherTileMsg msg = new OtherTileMsg();

    private void Awake()
    {
        // The starting texture is saved so OnTriggerExit can restore it when the player leaves an
        // unfinished event. mTextureU3D is the texture shown after Done.
        mDefTexture = gameObject.renderer.material.mainTexture as UnityEngine.Texture2D;
    }

    private void OnTriggerEnter(UnityEngine.Collider collider)
    {
        // Entry is ignored once Done has cleared mIsActive, and while a player is already latched,
        // so a second entry cannot replace the tracked Adventure mid-event.
        if (!mIsActive || mAdventrue != null)
        {
            return;
        }

        if (collider.gameObject.name == "Player")
        {
            mAdventrue = collider.gameObject.GetComponent<Adventure>();
            gameObject.renderer.material.mainTexture = mHighlightU3D;
        }
    }

    private void OnTriggerStay(UnityEngine.Collider collider)
    {
        // Only the latched player's collider drives the state machine; any other collider staying
        // in the trigger is ignored.
        if (mAdventrue == null || mAdventrue.gameObject != collider.gameObject)
        {
            return;
        }

        switch (mStep)
        {
            case EventStep.Activate:
                // The event re-checks every frame and waits until the player's action is StandBy.
                if (mAdventrue.GetAction() != AdventureAction.StandBy)
                {
                    break;
                }

                // 随机事件
                if (mTypeU3D == AdventureEvent.RandomEvent)
                {
                    // Unity's integer Range excludes its maximum, so the roll is 0 to 9, cast
                    // straight to AdventureEvent. A Sale roll becomes Battle. The roll overwrites
                    // mTypeU3D, so the later steps see the concrete event.
                    mTypeU3D = (AdventureEvent)UnityEngine.Random.Range(0, 10);

                    // 免费商会在此处过滤
                    if (mTypeU3D == AdventureEvent.Sale)
                    {
                        mTypeU3D = AdventureEvent.Battle;
                    }
                }
                
                // The tile name and the player's mOppositeDir are recorded in MapMsgLogic for
                // every event type, before any branch runs.
                MapMsgLogic.tileId = gameObject.name;
                MapMsgLogic.playerDir = mAdventrue.mOppositeDir.ToString();


                // TriggerEvent takes the player out of StandBy. mStep is set to Effect before the
                // announcement, so the next frame waits on the animations started below, and
                // Activate cannot run a second time.
                mAdventrue.SetAction(AdventureAction.TriggerEvent);
                mStep = EventStep.Effect;

                string tipsStr = string.Empty;

                switch (mTypeU3D)
                {
                    case AdventureEvent.Battle:
                        TaskManager.getInstance().checkTasking(111, 0, 1);

                        tipsStr = StaticTableData.GetTips(103009.ToString());
                        Log.AddLine(tipsStr);
                        mAdventrue.OpenMessageBox(tipsStr);

                        mAdventrue.ShowEventEffect(EffectType.Battle);


                        Audio.PlaySound("get_fight");
                        GameManager.isFighting = true;
                        break;
                    case AdventureEvent.Buff:
                        msg.SetTileId(gameObject.name, mAdventrue.mOppositeDir.ToString());
                        msg.Send();
                        // The buff is rolled from the first team member. Its mType indexes
                        // AttributeNames for the caption: for example, type 2 with value 15 gives
                        // AttributeNames[2] followed by "+15".
                        GameData.Buff = AdventureBuff.CreateRandomBuff(HeroTeam.Get().RoleTeam[0], false);

                        tipsStr = AdventureBuff.AttributeNames[(int)GameData.Buff.mType] + "+" + GameData.Buff.mValue.ToString();
                        mAdventrue.ShowDynamicMessage(DynamicMessageType.GoUp, tipsStr);
                        TaskManager.getInstance().checkTasking(104, 0, 1);
                        tipsStr = StaticTableData.GetTips(103031.ToString()) + tipsStr;
                        Log.AddLine(tipsStr);
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.Buff);
                        Audio.PlaySound("get_buff");
                        // 添加属性BUFF效果。
                        TileBuff.Get().AddBuff("Buff");
                        break;
                    case AdventureEvent.Debuff:
                        msg.SetTileId(gameObject.name, mAdventrue.mOppositeDir.ToString());
                        msg.Send();
                        GameData.Debuff = AdventureBuff.CreateRandomBuff(HeroTeam.Get().RoleTeam[0], true);

                        // Unlike the buff caption, no "+" is inserted here; the value's own text
                        // follows the attribute name directly.
                        tipsStr = AdventureBuff.AttributeNames[(int)GameData.Debuff.mType] + GameData.Debuff.mValue.ToString();
                        mAdventrue.ShowDynamicMessage(DynamicMessageType.GoDown, tipsStr);
                        TaskManager.getInstance().checkTasking(105, 0, 1);
                        tipsStr = StaticTableData.GetTips(103032.ToString()) + tipsStr;
                        Log.AddLine(tipsStr);
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.Debuff);
                        Audio.PlaySound("get_debuff");
                        // 添加属性DEBUFF效果。
                        TileBuff.Get().AddBuff("Debuff");
                        break;
                    case AdventureEvent.LoseGold:
                        GameManager.Refresh();
                        tipsStr = StaticTableData.GetTips(103034.ToString());
                        Log.AddLine(tipsStr);
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.LoseGold);
                        Audio.PlaySound("get_gold");
                        break;
                    case AdventureEvent.PowerDown:
                        msg.SetTileId(gameObject.name, mAdventrue.mOppositeDir.ToString());
                        msg.Send();
                        int damage = (int)(HeroTeam.Get().RoleTeam[0].Get_int_SumMaxHp() * (GameManager._bombValue / 100f));
                        // Each of the first teamCountL members loses a tenth of its own max HP,
                        // using integer division, and HPprecent is recomputed. For example, max
                        // 1000 and HP 800 becomes 700, with a percentage of 0.7.
                        for (int i = 0; i < GameData.teamCountL; i++)
                        {
                            HeroTeam.Get().RoleTeam[i].Set_int_Hp(HeroTeam.Get().RoleTeam[i].Get_int_Hp() - HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp() / 10);
                            // 重算角色血量。
                            HeroTeam.Get().HPprecent[i] = (float)HeroTeam.Get().RoleTeam[i].Get_int_Hp() / HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp();
                        }
						TaskManager.getInstance().checkTasking(108, 0, 1);
                        tipsStr = StaticTableData.GetTips(103035.ToString()) + "-" + damage;
                        mAdventrue.ShowDynamicMessage(DynamicMessageType.GoLeft, tipsStr);
                        // The floating message keeps any line breaks in the tip text. The log and
                        // the message box get them replaced by two spaces.
                        tipsStr = tipsStr.Replace("\n", "  ");
                        tipsStr = StaticTableData.GetTips(103037.ToString()) + tipsStr;
                        Log.AddLine(tipsStr);
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.PowerDown);
                        Audio.PlaySound("trap");
                        break;
                    case AdventureEvent.PowerUp:
                        msg.SetTileId(gameObject.name, mAdventrue.mOppositeDir.ToString());
                        msg.Send();
                        int heal = (int)(HeroTeam.Get().RoleTeam[0].Get_int_SumMaxHp() * (GameManager._healValue / 100f));

                        for (int i = 0; i < GameData.teamCountL; i++)
                        {
                            // Each member regains half of its max HP, using integer division. For
                            // example, max 1000 and HP 300 becomes 800, with HPprecent 0.8.
                            HeroTeam.Get().RoleTeam[i].Set_int_Hp(HeroTeam.Get().RoleTeam[i].Get_int_Hp() + HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp() / 2);
                            HeroTeam.Get().HPprecent[i] = (float)HeroTeam.Get().RoleTeam[i].Get_int_Hp() / HeroTeam.Get().RoleTeam[i].Get_int_SumMaxHp();
                        }
						TaskManager.getInstance().checkTasking(109, 0, 1);
                        tipsStr = StaticTableData.GetTips(103035.ToString()) + "+" + heal;
                        mAdventrue.ShowDynamicMessage(DynamicMessageType.GoRight, tipsStr);
                        tipsStr = tipsStr.Replace("\n", "  ");
						tipsStr = StaticTableData.GetTips(103038.ToString()) + tipsStr;
                        Log.AddLine(tipsStr);
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.PowerUp);
                        Audio.PlaySound("treat");
                        break;
                    // Sale only announces itself. A random roll never lands here because of the
                    // remap above, so this case comes only from a tile set to Sale.
                    case AdventureEvent.Sale:
                        msg.SetTileId(gameObject.name, mAdventrue.mOppositeDir.ToString());
                        msg.Send();
                        tipsStr = StaticTableData.GetTips(103039.ToString());
                        Log.AddLine(tipsStr);
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.Sale);
                        break;
                    case AdventureEvent.Treasure:
						TaskManager.getInstance().checkTasking(103, 0, 1);
                        TaskManager.getInstance().checkTasking(107, 0, 1);
                        tipsStr = StaticTableData.GetTips(103010.ToString());
                        // The message box and the log use different tip ids for the same event,
                        // here and in the Equip and Item cases.
                        Log.AddLine(StaticTableData.GetTips(103040.ToString()));
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.Treasure);
                        Audio.PlaySound("get_gold");
                        break;
                    case AdventureEvent.Equip:
						TaskManager.getInstance().checkTasking(113, 0, 1);
                        TaskManager.getInstance().checkTasking(107, 0, 1);
                        tipsStr = StaticTableData.GetTips(103012.ToString());
                        Log.AddLine(StaticTableData.GetTips(103041.ToString()));
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.Equip);
                        Audio.PlaySound("extract_card");
                        break;
                    case AdventureEvent.Item:
						TaskManager.getInstance().checkTasking(106, 0, 1);
                        TaskManager.getInstance().checkTasking(107, 0, 1);
                        tipsStr = StaticTableData.GetTips(103013.ToString());
                        Log.AddLine(StaticTableData.GetTips(103042.ToString()));
                        mAdventrue.OpenMessageBox(tipsStr);
                        mAdventrue.ShowEventEffect(EffectType.Item);
                        Audio.PlaySound("extract_card");
                        break;
                }
                break;
            // Nothing in this step runs until both the event effect and the floating message have
            // finished.
            case EventStep.Effect:
                // 播放奖励展示动画
                if (mAdventrue.IsEffectPlaying() || mAdventrue.IsDynamicMessageShowing())
                {
                    break;
                }

                switch (mTypeU3D)
                {
                    case AdventureEvent.Buff:
                    case AdventureEvent.Debuff:
                    case AdventureEvent.PowerDown:
                    case AdventureEvent.PowerUp:
                        // These four events were fully applied in Activate, so the event ends as
                        // soon as the animations are over.
                        Done();
                        break;
                    case AdventureEvent.Battle:
                        // Battle with the Aggressive talent takes two passes. The first shows the
                        // talent message and sets mIsTalentShown while staying in Effect. Once
                        // that message finishes, the second pass clears isFighting and ends
                        // without a fight.
                        if (mIsTalentShown)
                        {
                            GameManager.isFighting = false;
                            Done();
                        }
                        else if (mAdventrue.CheckTalent(TalentType.Aggressive))
                        {
                            string talentTips = StaticTableData.GetTips(103028.ToString());
                            Log.AddLine(talentTips);
                            mAdventrue.OpenMessageBox(talentTips);
                            mAdventrue.ShowDynamicMessage(DynamicMessageType.RotateCCW, string.Empty);
                            mIsTalentShown = true;
                        }
                        else
                        {
							// 开始战斗
                            Fight._fightType = 1;
                            // Without the talent, the battle request is sent and the step moves to
                            // UI, which waits for isFighting to clear before finishing.
                            MapMsgLogic.Get().sendStartBattleMsg();
                            mStep = EventStep.UI;
                        }
                        break;
                    case AdventureEvent.LoseGold:
                        // Each reward case opens its choice UI and closes the message box. The UI
                        // step then waits for that UI to close.
                        GameManager.OpenUI(UiType.T_ChooseDeBP);
                        mAdventrue.CloseMessageBox();
                        mStep = EventStep.UI;
                        break;
                    case AdventureEvent.Sale:
                        mAdventrue.CloseMessageBox();
                        mStep = EventStep.UI;
                        break;
                    case AdventureEvent.Treasure:
                        GameManager.OpenUI(UiType.T_ChooseBP);
                        mAdventrue.CloseMessageBox();
                        mStep = EventStep.UI;
                        break;
                    case AdventureEvent.Equip:
                        GameManager.OpenUI(UiType.T_ChooseEquip);
                        mAdventrue.CloseMessageBox();
                        mStep = EventStep.UI;
                        break;
                    case AdventureEvent.Item:
                        GameManager.OpenUI(UiType.T_ChooseItem);
                        mAdventrue.CloseMessageBox();
                        mStep = EventStep.UI;
                        break;
                }
                break;
            // This step waits while the wait indicator is up, a battle is running, or any UI is
            // open.
            case EventStep.UI:
                // 选择装备、秘密武器、道具之类的奖励
                if (Waitting.isWaitting() || GameManager.isFighting || GameManager.GetUI() != UiType.None)
                {
                    break;
                }

                if (!mIsTalentShown)
                {
                    switch (mTypeU3D)
                    {
                        case AdventureEvent.Treasure:
                            // A matching talent sends the step back to Effect, which opens the
                            // same choice UI again. Because mIsTalentShown is now set, the next UI
                            // pass goes straight to Done, so the bonus is granted once.
                            if (mAdventrue.CheckTalent(TalentType.Greedy))
                            {
                                mAdventrue.OpenMessageBox(StaticTableData.GetTips(103043.ToString()));

                                mStep = EventStep.Effect;
                                mIsTalentShown = true;
                            }
                            break;
                        case AdventureEvent.Equip:
                            if (mAdventrue.CheckTalent(TalentType.Armed))
                            {
                                mAdventrue.OpenMessageBox(StaticTableData.GetTips(103044.ToString()));

                                mStep = EventStep.Effect;
                                mIsTalentShown = true;
                            }
                            break;
                        case AdventureEvent.Item:
                            if (mAdventrue.CheckTalent(TalentType.Wise))
                            {
                                mAdventrue.OpenMessageBox(StaticTableData.GetTips(103045.ToString()));

                                mStep = EventStep.Effect;
                                mIsTalentShown = true;
                            }
                            break;
                    }

                    // This is reached for Sale, LoseGold and Battle, and for Treasure, Equip or
                    // Item without the matching talent.
                    if (!mIsTalentShown)
                    {
                        Done();
                    }
                }
                else
                {
                    Done();
                }
                break;
        }
    }

    private void OnTriggerExit(UnityEngine.Collider collider)
    {
        // Done sets mAdventrue to null, so this only handles a player leaving an unfinished event.
        // The default texture is restored only while the tile is still active.
        if (mAdventrue != null && mAdventrue.gameObject == collider.gameObject)
        {
            if (mIsActive)
            {
                gameObject.renderer.material.mainTexture = mDefTexture;
            }

            mAdventrue = null;
        }
    }

    private void Done()
    {
        // Clearing mIsActive first makes OnTriggerEnter ignore the player from now on. The
        // finished texture replaces both the highlight and the default.
        mIsActive = false;
        gameObject.renderer.material.mainTexture = mTextureU3D;

        // 更新成员属性
        mAdventrue.UpdateTeamMates();

        // 允许行动
        mAdventrue.SetAction(AdventureAction.StandBy);

        // The player is released before the script runs. The script runs last, after the team is
        // updated and the player can act again.
        mAdventrue = null;

        if (scriptId != null && scriptId != string.Empty)
        {
            GameScript.Execute(scriptId);
        }
    }
}
