/// <summary>
/// Value record of string and integer prop, price, store and diamond fields.
/// </summary>
public struct Prop
{
	public string _unqPropId;
	public int _propId;
	public int _price;
	public string _storeId;
	public int _diamond;
}
