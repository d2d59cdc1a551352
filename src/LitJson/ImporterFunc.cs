#region Header
/**
 * ImporterFunc.cs
 *   Generic delegate for function pointers that convert a value from one
 *   type to another.  The conversion may be from a smaller type to a larger 
 *   one (such as int to long) or from a more generalized type to a more 
 *   specific one (such as object to string).
 **/
#endregion




namespace LitJson
{
    /// <summary>
    /// This untyped form converts object to object. The generic form below gives the typed
    /// TJson-to-TValue version of the same conversion.
    /// </summary>
    internal delegate object ImporterFunc (object input);

    public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
}
