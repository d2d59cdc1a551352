namespace LitJson
{
	/// <summary>
	/// What a diamond spend pays for (Bag.Spend_int_Diamond's type).
	/// </summary>
	public class PurchaseType
	{
		public const int PROP_102 = 102;
	}
}
