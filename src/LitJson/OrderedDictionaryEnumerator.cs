#region Header
/**
 * DataEnumerators.cs
 *   Wrappers used by JsonData as its custom enumerators
 **/
#endregion
 
 
using System.Collections;
using System.Collections.Generic;


namespace LitJson
{
	/// <summary>
	/// Wraps a generic key/value enumerator so JSON object entries can be walked through the
	/// non-generic IDictionaryEnumerator interface; every member reads from or forwards to the
	/// wrapped enumerator.
	/// </summary>
	internal class OrderedDictionaryEnumerator :
		IEnumerator, IDictionaryEnumerator
	{
		IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;
		
		
		
		public object Current {
			// Returns a new DictionaryEntry, boxed, on each read rather than a stored one.
			get { return Entry; }
		}
		
		public DictionaryEntry Entry {
			get {
				KeyValuePair<string, JsonData> curr = list_enumerator.Current;

				return new DictionaryEntry (curr.Key, curr.Value);
			}
		}

		public object Key {
			get { return list_enumerator.Current.Key; }
		}


		public object Value {
			get { return list_enumerator.Current.Value; }
		}
		
		 
		public OrderedDictionaryEnumerator (IEnumerator<KeyValuePair<string, JsonData>> enumerator)
		{
			list_enumerator = enumerator;
		}
		


		/// <summary>
		/// Position and end of sequence come straight from the wrapped enumerator; Current, Key and
		/// Value are only valid after MoveNext returns true.
		/// </summary>
		public bool MoveNext ()
		{
			return list_enumerator.MoveNext ();
		}
	
		
		public void Reset ()
		{
			list_enumerator.Reset ();
		}
	}
}
