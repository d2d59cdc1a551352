/*
 * Drives the angel blessing prompt. On press it removes a blessing item from the bag, or, when
 * none is held, takes the diamond path; both paths end in setting GameData.IsBlessed and closing
 * the prompt. Start picks between the two modes from the bag count and sets the label to match,
 * and the static mInitDelgate lets other code repeat that check. The static mSucDelgate and
 * mChargeDelgate let other code finish a pending use, either with the blessing or with a top-up
 * prompt. mIsUsed blocks further presses until Close clears it.
 */
using UnityEngine;

public class BtnGetAngelBlessing : MonoBehaviour {
	public delegate void GetAngelBlessingInitDelgate();
	/// <summary>
	/// Re-runs the bag check on the live button; it points at the most recently started instance.
	/// </summary>
	public static GetAngelBlessingInitDelgate mInitDelgate;
	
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
	
	public GameObject AngelBlessingEff;
	
	public delegate void dealAngelBlessingSDResultSucDelgate();
	public static dealAngelBlessingSDResultSucDelgate mSucDelgate;
	public delegate void dealAngelBlessingSDResultChargeDelgate();
	public static dealAngelBlessingSDResultChargeDelgate mChargeDelgate;

	void Start(){
		// The default description is tip 103005, set before it is captured, rather than the
		// label's text in the scene.
		mLblDescriptionU3D.text=StaticTableData.GetTips(103005.ToString());
		mDefDesc=mLblDescriptionU3D.text;
		// With no blessing item in the bag, switches to diamond mode and shows the alternative tip
		// text.
		if(Bag.GetBagInstance().getCurPropNum(1104000003.ToString())==0)
		{
			mIsUseDiamond=true;
			mLblDescriptionU3D.text=StaticTableData.GetTips(103008.ToString());
		}
		else
		{
			mIsUseDiamond=false;
			mLblDescriptionU3D.text=mDefDesc;
		}
		// These static delegates point at this instance's methods, so the most recently started
		// button receives their calls.
		mSucDelgate=new dealAngelBlessingSDResultSucDelgate(dealAngelBlessingSDResultSuc);
		mChargeDelgate=new dealAngelBlessingSDResultChargeDelgate(dealAngelBlessingSDResultCharge);
		mInitDelgate = new GetAngelBlessingInitDelgate (GetAngelBlessingInit);
	}
	
	private void GetAngelBlessingInit()
	{
		if(Bag.GetBagInstance().getCurPropNum(1104000003.ToString())==0)
		{
			mIsUseDiamond=true;
			mLblDescriptionU3D.text=StaticTableData.GetTips(103008.ToString());
		}
		else
		{
			mIsUseDiamond=false;
			mLblDescriptionU3D.text=mDefDesc;
		}
	}
	
	void OnPress(bool isPressed)
	{
		// Runs on both press and release, before the guard, so the shared use id names this item
		// whenever the button is touched.
		Bag._curUseId = 1104000003.ToString();
		if(isPressed==true&&mIsUsed==false)
		{
			if(mIsUseDiamond==true)
			{
				MapMsgLogic.Get().sendMapUseItemMsg();
				mIsUsed=true;
				// When this call returns true, the blessing applies at once. Otherwise a tip
				// offers Charge and the prompt closes, which also resets mIsUsed.
				if(Bag.GetBagInstance().Spend_int_Diamond(20, 2))
				{
					GetAngelBlessing();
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
				// A removed item only marks the use as under way; the blessing applies later, when
				// mSucDelgate is invoked. If removal fails, the next press takes the diamond path.
				if(Bag.GetBagInstance().delProp(1104000003.ToString(), 1)==true)
				{
					mIsUsed=true;
				}
				else
				{
					mIsUseDiamond=true;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Completes a pending use: blesses and closes, refreshes the pay display, moves the camera,
	/// plays the effect and restores the label.
	/// </summary>
	private void dealAngelBlessingSDResultSuc()
	{
		GetAngelBlessing();
		GameManager.mPay.Refresh();
		
		GameManager.adventure.setCameraU3DPos();
		AngelBlessingEff.SetActiveRecursively(true);
		mLblDescriptionU3D.text=mDefDesc;
	}
	
	private void dealAngelBlessingSDResultCharge()
	{
		TipsManager.openTip(StaticTableData.GetTips(110011.ToString()), 
						string.Empty, Charge);
		Close ();
		mLblDescriptionU3D.text=mDefDesc;
	}
	
	/// <summary>
	/// Shared by the immediate diamond path and the success delegate; it ends in Close.
	/// </summary>
	private void GetAngelBlessing()
	{
		GameData.IsBlessed=true;

		Close();
	}
	
	/// <summary>
	/// Resets both flags. Diamond mode comes back only through the bag check or a failed removal.
	/// </summary>
	private void Close()
	{
		mIsUsed=false;
		
		mObjPanelSwitchU3D.SetActiveRecursively(false);
		
		mIsUseDiamond=false;
		
		mAdventureU3D.SetAction(AdventureAction.StandBy);
	}
	
	private void Charge()
	{
		GameManager.CloseNowUI();
		GameManager.ShowShop(-1);
	}
}
