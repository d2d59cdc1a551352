/*
 * Runs the magic-die panel, where the player picks a face and pays for it with a lucky-die item or
 * with diamonds. Start caches the label text and publishes three static delegates: an init hook
 * that chooses the payment mode, and success and charge handlers that either roll the chosen
 * number or send the player to the shop. OnPress only takes payment; the roll itself runs when the
 * success delegate is invoked, and Close resets the panel for the next use.
 */
using UnityEngine;

public class BtnRollMagicDice : MonoBehaviour {

	public int mNumber;
	public Adventure mAdventureU3D;
	public GameObject mObjCursorU3D;
	public GameObject mObjPanelSwitchU3D;
	public UILabel mLblDescriptionU3D;
	/// <summary>
	/// Label text captured in Start so the description can be restored after the diamond-cost tip
	/// replaces it.
	/// </summary>
	string mDefDesc = "";
	
	/// <summary>
	/// Stays true from payment until Close, so extra presses in between take nothing.
	/// </summary>
	bool mIsUsed = false;//当次骰子是否已经使用
	public static bool mIsUseDiamond = false;//是否消耗钻石
	public delegate void RollMagicDiceInitDelgate();
    /// <summary>
    /// Static so BtnUseItem can call it when the panel opens; it stays null until Start has run.
    /// </summary>
    public static RollMagicDiceInitDelgate mInitDelgate;
    public delegate void dealRollMagicDiceSDResultSucDelgate();
	public static dealRollMagicDiceSDResultSucDelgate mSucDelgate;
	public delegate void dealRollMagicDiceSDResultChargeDelgate();
	public static dealRollMagicDiceSDResultChargeDelgate mChargeDelgate;
	
	void Start () {
		mDefDesc = mLblDescriptionU3D.text;
		
		mSucDelgate = new dealRollMagicDiceSDResultSucDelgate(dealRollMagicDiceSDResultSuc);
		mChargeDelgate = new dealRollMagicDiceSDResultChargeDelgate(dealRollMagicDiceSDResultCharge);
		mInitDelgate = new RollMagicDiceInitDelgate(RollMagicDiceInit);
	}
	
	/// <summary>
	/// Zero PROP_102 items switches to diamond payment and shows the cost tip; any other count
	/// restores the default text and pays with the item.
	/// </summary>
	void RollMagicDiceInit() {
		//临时背包里没有了幸运骰子
		if(Bag.GetBagInstance().getCurPropNum(((int)Bag.BagStaticIdType.PROP_102).ToString()) == 0) {
			mIsUseDiamond = true;
			mLblDescriptionU3D.text = StaticTableData.GetTips(((int)Tips.ID_103006).ToString());
		} else {
			mIsUseDiamond = false;
			mLblDescriptionU3D.text = mDefDesc;
		}
	}
	
	//消耗骰子或钻石
	void OnPress(bool isPressed) {
		// Set on every press event, including releases and presses the checks below ignore.
		Bag._curUseId = ((int)Bag.BagStaticIdType.PROP_102).ToString();
		// Payment needs a selected face (a visible cursor) and no payment already taken since the
		// last Close.
		if (isPressed && !mIsUsed && mObjCursorU3D.active) {
			if(mIsUseDiamond) {
				MapMsgLogic.Get().sendMapUseItemMsg();
				// Marked used before the spend; if the spend fails, Close clears it again at once.
				mIsUsed = true;
												
				// Costs 10 diamonds; on success nothing more happens here, since the roll runs
				// only through dealRollMagicDiceSDResultSuc.
				if(Bag.GetBagInstance().Spend_int_Diamond(10, LitJson.PurchaseType.PROP_102))
				{
					
				}
				else//玩家没有足够的钻石
				{
					TipsManager.openTip(StaticTableData.GetTips(((int)Tips.ID_110011).ToString()),"",Charge,null);
					mAdventureU3D.SetAction(AdventureAction.StandBy);
					Close();
				}
				
			} else if(Bag.GetBagInstance().delProp(((int)Bag.BagStaticIdType.PROP_102).ToString(), 1)) {
				mIsUsed = true;
			} else {
				// Removing one item failed, so the next press pays with diamonds instead.
				mIsUseDiamond = true;
			}
		}
	}

	/// <summary>
	/// Bound to mSucDelgate; RollMagicDice closes the panel first and then rolls the stored
	/// mNumber.
	/// </summary>
	void dealRollMagicDiceSDResultSuc() {
		RollMagicDice();
		GameManager.mPay.Refresh();
		//刷新说明描述
		mLblDescriptionU3D.text = mDefDesc;
	}
	
	/// <summary>
	/// Bound to mChargeDelgate; it repeats the shop tip, standby and Close of the failed diamond
	/// spend in OnPress, then restores the description.
	/// </summary>
	void dealRollMagicDiceSDResultCharge() {
		TipsManager.openTip(StaticTableData.GetTips(((int)Tips.ID_110011).ToString()),"",Charge,null);
		mAdventureU3D.SetAction(AdventureAction.StandBy);
		Close();
		//刷新说明描述
		mLblDescriptionU3D.text = mDefDesc;
	}
	
	void RollMagicDice() {
		Close();
		mAdventureU3D.RollDice(mNumber);
		TaskManager.getInstance().checkTasking(102,0,1);
	}
	
	/// <summary>
	/// Clearing mIsUseDiamond means RollMagicDiceInit must choose the mode again on the next open,
	/// and hiding the cursor blocks OnPress until a face is reselected.
	/// </summary>
	void Close() {
		mIsUsed = false;
		mObjCursorU3D.active = false;
		mObjPanelSwitchU3D.active = false;
		mIsUseDiamond = false;
	}
	
	/// <summary>
	/// Passed to the tip as its callback: closes the current UI and opens the shop.
	/// </summary>
	void Charge(){
		GameManager.CloseNowUI();
		GameManager.ShowShop(-1);
	}
}
