/// <summary>
/// Keys of ActorUIManager.mSpecialBtnList (4 is the item panel's BtnUseItem).
/// </summary>
public enum SpecialBtn
{
	SellEquip = 0,
	Change = 1,
	UpSkill = 2,
	UnLoad = 3,
	Suit = 5,
	BackET = 6,
}
