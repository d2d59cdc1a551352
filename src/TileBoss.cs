using UnityEngine;

/// <summary>
/// Boss tile: the player touching it starts a three-step sequence of encounter effect, battle start
/// and clean-up, advanced on each OnTriggerStay frame.
/// </summary>
public class TileBoss : TileBase {
	public string scriptId;
	public Texture2D mTextureU3D, mHighlightU3D;
	public bool mIsChiefU3D;
	private Adventure mAdventrue = null;
	/// <summary>
	/// Current step of the sequence; it is never set back after clean-up, and mIsActive is what
	/// stops a second run.
	/// </summary>
	private EventStep mStep;
	
	void OnTriggerEnter(Collider collider)
	{
		// Set on every entry, before any check, even for inactive tiles or other colliders.
		GameManager.isBoss = true;
		// Only the first Player collider is tracked while mAdventrue is set.
		if(!mIsActive || mAdventrue != null || collider.gameObject.name != "Player") {
			return;
		}
		
		mAdventrue = collider.gameObject.GetComponent<Adventure>();
		// Stops the player's queued destination and highlights the tile.
		mAdventrue.CancelDestiny();
		
		gameObject.renderer.material.mainTexture = mHighlightU3D;
	}
	
	/// <summary>
	/// Each frame the tracked player stays inside, handles the current step and moves to the next
	/// only when its condition holds.
	/// </summary>
	void OnTriggerStay(Collider collider)
	{
		if(null == mAdventrue || mAdventrue.gameObject != collider.gameObject) {
			return;
		}
		switch(mStep) {
		case EventStep.Activate:
			// Triggers when the player is standing, or moving with position in the same unit cell
			// as the tile: x 3.7 against 3.2 both floor to 3.
			if( mAdventrue.GetAction() == AdventureAction.StandBy ||
			  (mAdventrue.GetAction() == AdventureAction.MoveAlongPath && 
			 Mathf.Floor(mAdventrue.gameObject.transform.position.x) == Mathf.Floor(gameObject.transform.position.x) &&
			 Mathf.Floor(mAdventrue.gameObject.transform.position.z) == Mathf.Floor(gameObject.transform.position.z))
			) {
				// Stores the tile name and the player's opposite direction for the map message
				// logic before stopping the player.
				MapMsgLogic.tileId = gameObject.name;
				MapMsgLogic.playerDir = mAdventrue.mOppositeDir.ToString();
				mAdventrue.Stop();
				mAdventrue.SetAction(AdventureAction.TriggerEvent);
				if(mIsChiefU3D) {
					mAdventrue.ShowEventEffect(EffectType.MeetBoss);
				}
				
				
				mAdventrue.ShowEventEffect(EffectType.FightBoss);
				
				TaskManager.getInstance().checkTasking(111,0,1);
				
				
				Audio.PlaySound("get_fight");
				mStep = EventStep.Effect;
				// Marks a fight in progress; the UI step waits until this is false again.
				GameManager.isFighting = true;
				
			}
			break;
		case EventStep.Effect:
			// Waits for effects and dynamic messages to finish before starting the battle.
			if(mAdventrue.IsEffectPlaying() || mAdventrue.IsDynamicMessageShowing()) {
				return;
			}
			string msg;
			if(mIsChiefU3D) {
				// Chief bosses use fight type 3 and the boss tip; other bosses use type 2; both
				// send the start-battle message.
				msg = StaticTableData.GetTips(TipType.TIPS_U3D_BOSS_FIGHT.ToString());
				Fight._fightType = 3;
				MapMsgLogic.Get().sendStartBattleMsg();
			} else {
				msg = StaticTableData.GetTips(TipType.TIPS_U3D_WANDFULL_FIGHT.ToString());
				Fight._fightType = 2;
				MapMsgLogic.Get().sendStartBattleMsg();
			}
			
			Log.AddLine(msg);
			mAdventrue.OpenMessageBox(msg);
			mStep = EventStep.UI;
			break;
		case EventStep.UI:
			// Clean-up waits until no loading wait, no fight and no open UI.
			if(Waitting.isWaitting() ||GameManager.isFighting) {   //修改boss战里战斗等级不开启两次bug.
				return;
			} else if (GameManager.GetUI() != UiType.None) {
				return;
			}
			
			// Deactivates the tile, restores its normal texture and stops its particles so it
			// cannot trigger again.
			mIsActive  = false;
			gameObject.renderer.material.mainTexture = mTextureU3D;
			gameObject.transform.Find("effect/ps").gameObject.GetComponent<ParticleSystem>().Stop();
			mAdventrue.UpdateTeamMates();
			mAdventrue.SetAction(AdventureAction.StandBy);
			if(mIsChiefU3D) {
				// Only a chief boss opens the next level, shows the result and reports its task
				// check.
				Fight._isOpenNextLevel = true;
				mAdventrue.ShowResult();
				
				TaskManager.getInstance().checkTasking(101,0,1);
			}
			
			// Releases the player before any tile script runs.
			mAdventrue = null;
			
			if(scriptId != null && scriptId != string.Empty) {
				GameScript.Execute(scriptId);
			}
			
			break;
		}
	}
}
