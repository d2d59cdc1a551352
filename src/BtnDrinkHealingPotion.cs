/*
 * Drives the healing potion prompt. On press it removes a potion from the bag, or, when none is
 * held, takes the diamond path; both paths end in healing the team and closing the prompt. Start
 * picks between the two modes from the bag count and sets the label to match, and the static
 * nInitDelgate lets other code repeat that check. The static mSucDelgate and mChargeDelgate let
 * other code finish a pending use, either with the heal or with a top-up prompt. mIsUsed blocks
 * further presses until Close clears it.
 */
using UnityEngine;

public class BtnDrinkHealingPotion : MonoBehaviour {
	public delegate void DrinkHealingPotionInitDelgate();
	/// <summary>
	/// Re-runs the bag check on the live button; it points at the most recently started instance.
	/// </summary>
	public static DrinkHealingPotionInitDelgate nInitDelgate;
	
	public Adventure mAdventureU3D;
	public GameObject mObjPanelSwitchU3D;
	
	public UILabel mLblDescriptionU3D;
	
	private string mDefDesc;
	
	/// <summary>
	/// Static so that the cancel button can clear it; when true, the next press takes the diamond
	/// path instead of removing a bag item.
	/// </summary>
	public static bool mIsUseDiamond = false;
	
	/// <summary>
	/// Set once a use is under way and cleared by Close; presses are ignored while it is true.
	/// </summary>
	private bool mIsUsed;
	
	public GameObject DrinkHealingEff;
	
	public delegate void dealDrinkHealingSDResultSucDelgate();
	public static dealDrinkHealingSDResultSucDelgate mSucDelgate;
	public delegate void dealDrinkHealingSDResultChargeDelgate();
	public static dealDrinkHealingSDResultChargeDelgate mChargeDelgate;
	
	
	void Start(){
		mDefDesc=mLblDescriptionU3D.text;
		// With no potion of this id in the bag, switches to diamond mode and shows the alternative
		// tip text.
		if(Bag.GetBagInstance().getCurPropNum(1104000002.ToString()) == 0)
		{
			mIsUseDiamond = true;
			mLblDescriptionU3D.text=StaticTableData.GetTips(103007.ToString());
		}
		else
		{
			mIsUseDiamond = false;
			mLblDescriptionU3D.text = mDefDesc;
		}
		// These static delegates point at this instance's methods, so the most recently started
		// button receives their calls.
		mSucDelgate=new dealDrinkHealingSDResultSucDelgate(dealDrinkHealingSDResultSuc);
		mChargeDelgate=new dealDrinkHealingSDResultChargeDelgate(dealDrinkHealingSDResultCharge);
		nInitDelgate = new DrinkHealingPotionInitDelgate (DrinkHealingPotionInit);
	}
	
	private void DrinkHealingPotionInit()
	{
		if(Bag.GetBagInstance().getCurPropNum(1104000002.ToString()) == 0)
		{
			mIsUseDiamond = true;
			mLblDescriptionU3D.text=StaticTableData.GetTips(103007.ToString());
		}
		else
		{
			mIsUseDiamond = false;
			mLblDescriptionU3D.text = mDefDesc;
		}

	}
	
	void OnPress(bool isPressed)
	{
		// Runs on both press and release, before the guard, so the shared use id names this potion
		// whenever the button is touched.
		Bag._curUseId = 1104000002.ToString();
		if(isPressed == true && mIsUsed == false)
		{
			if(mIsUseDiamond == true)
			{
				MapMsgLogic.Get().sendMapUseItemMsg();
				mIsUsed = true;
				// When this call returns true, the heal happens at once. Otherwise a tip offers
				// Charge and the prompt closes, which also resets mIsUsed.
				if(Bag.GetBagInstance().Spend_int_Diamond(10, 1))
				{
				 	DrinkHealingPotion();
					GameManager.mPay.Refresh();
				}
				else
				{
					TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), 
						string.Empty, Charge);
					Close ();
				}
			}
			else
			{
				// A removed potion only marks the use as under way; the heal runs later, when
				// mSucDelgate is invoked. If removal fails, the next press takes the diamond path.
				if( Bag.GetBagInstance().delProp(1104000002.ToString(), 1) == true )
				{
					mIsUsed = true;
				}
				else
				{
					mIsUseDiamond = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Completes a pending use: heals and closes, refreshes the pay display, moves the camera,
	/// plays the effect and restores the label.
	/// </summary>
	private void dealDrinkHealingSDResultSuc()
	{
		DrinkHealingPotion();
		GameManager.mPay.Refresh();
		GameManager.adventure.setCameraU3DPos();
		DrinkHealingEff.SetActiveRecursively(true);
		mLblDescriptionU3D.text = mDefDesc;
	}
	
	private void dealDrinkHealingSDResultCharge()
	{
		TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), 
						string.Empty, Charge);
		Close ();
		mLblDescriptionU3D.text = mDefDesc;
	}
	
	/// <summary>
	/// Shared by the immediate diamond path and the success delegate; it ends in Close.
	/// </summary>
	private void DrinkHealingPotion()
	{
		GameData.HealAll();
		
		mAdventureU3D.UpdateTeamMates();
		
		TaskManager.getInstance().checkTasking(110, 0, 1);
		
		Close();
	}
	
	/// <summary>
	/// Resets both flags. Diamond mode comes back only through the bag check or a failed removal.
	/// </summary>
	private void Close()
	{
		mIsUsed = false;
		
		mObjPanelSwitchU3D.SetActiveRecursively(false);
		
		mIsUseDiamond = false;
		
		mAdventureU3D.SetAction(AdventureAction.StandBy);
	}
	
	private void Charge()
	{
		// The current UI is closed before the shop opens on top.
		GameManager.CloseNowUI();
		GameManager.ShowShop(-1);
	}
}
