/*
 * UIType enum with a single member, None = 0, distinct from UiType since C# names are
 * case-sensitive.
 */
using LitJson;

public enum UIType
{
	None = 0
}
