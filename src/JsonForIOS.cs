/*
 * Pulls scalar values and arrays out of JSON text by streaming LitJson JsonReader tokens and
 * matching property names at any depth, returning results as strings. The numeric getters rest on
 * GetValue and the digit check in IsNumeric. AddValueToJson and GetJsonData build an object from
 * comma-led fragments, which GetArrayJson uses to rebuild objects found inside arrays.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;

public class JsonForIOS {
	
	public JsonForIOS () {}

    /// <summary>
    /// Flattens the whole token stream: each property whose next token is a Double, Int, Long or
    /// String is appended, including those nested in objects and arrays, while bool, null, object
    /// and array values are dropped. Names get single quotes and values are written bare, so
    /// {"a":1,"b":{"c":"x"}} becomes {'a':1,'c':x}. Returns null for a null reader or when no
    /// scalar property is found.
    /// </summary>
    public static string JsonToString(JsonReader reader)
    {
        string strJson = null;
        if (reader == null)
            return strJson;
        string strProperty = null;
        string strValue = null;
        
        string strBegin = "{";
        string strEnd = "}";
        
        while (reader.Read())
        {
            if (reader.Token.ToString() == "PropertyName")
            {
                strProperty = reader.Value.ToString();
                reader.Read();
                if (reader.Token.ToString() == "Double" ||reader.Token.ToString() == "Int"||
                    reader.Token.ToString() == "Long" ||reader.Token.ToString() == "String")
                    {
                        strValue += ("'" + strProperty + "'" + ":" + reader.Value + ",");
                }
            }
        }
        if (strValue != null) {
  
            // Removes the comma left after the last pair.
            strValue = strValue.TrimEnd(new char[]{','});
            strJson = strBegin + strValue + strEnd;           
        }


        return strJson;
    }

	 /// <summary>
	 /// Returns a fragment that starts with a comma: numeric types give ,"p":v and strings give
	 /// ,"p":"v"; any other type returns strValue unchanged. Fragments are concatenated and then
	 /// closed with GetJsonData.
	 /// </summary>
	 public static  string AddValueToJson(string strProperty,System.String strValue,JsonType type)
	 {
         if (type == JsonType.Double || type == JsonType.Int || type == JsonType.Long)
         {
             strValue =  ",\"" + strProperty + "\":" + strValue;
         }
         else if (type == JsonType.String)
         {
             strValue =  ",\"" + strProperty + "\":\"" + strValue + "\"";
         }

        return strValue;
	 }

    /// <summary>
    /// Drops at most one leading comma and wraps the rest in braces, so ,"a":1,"b":"x" becomes
    /// {"a":1,"b":"x"} and an empty string gives {}.
    /// </summary>
    public static string GetJsonData(string strValue)
    {
        if (strValue.StartsWith(",")) {
            strValue = strValue.Substring(1);
        }
        strValue = "{" + strValue;
        strValue += "}";
        return strValue;

    }

    /// <summary>
	/// Gets the value.
	/// </summary>
	/// <returns>
	/// The value.
	/// </returns>	
	public static string GetValue(string strJsonData,string strProperty)
	{
	    // Finds the first property with this name at any depth whose value is a scalar; a match
	    // holding an object, array, bool or null is passed over and scanning continues. Null when
	    // nothing qualifies.
	    JsonReader reader = new JsonReader(strJsonData);
        string strValue = null;
        while (reader.Read())
        {
            if (reader.Token.ToString() == "PropertyName" && reader.Value.ToString() == strProperty)
            {
                reader.Read();
                if (reader.Token.ToString() == "Double" || reader.Token.ToString() == "Int" ||
                    reader.Token.ToString() == "Long" || reader.Token.ToString() == "String")
                {
                    strValue = reader.Value.ToString();
                    break;
                }                  
            }
        }
        return strValue;
	}
	
	public static int GetInt32(string strJsonData,string strProperty)
	{		
		// An absent value or any text with a non-digit character, such as "-5" or "1.5", gives 0
		// here and in the three getters below.
		string value = GetValue(strJsonData,strProperty);
		if(IsNumeric(value))
			return Convert.ToInt32(value);
        return 0;        
	} 	

	public static uint GetUInt32(string strJsonData,string strProperty)
	{
		string value = GetValue(strJsonData,strProperty);
		if(IsNumeric(value))
			return Convert.ToUInt32(value);
        return 0;
	}
	public static long GetLong(string strJsonData,string strProperty)
	{
		string value = GetValue(strJsonData,strProperty);
		if(IsNumeric(value))
			return Convert.ToInt64(value);
		return 0;
	}
	public static ulong GetULong(string strJsonData,string strProperty)
	{	
		string value = GetValue(strJsonData,strProperty);
		if(IsNumeric(value))
		   return Convert.ToUInt64(value);
		return 0;
	}
	public  static  bool IsNumeric(string strNumber)
    {
        try{
            // Null and empty both count as non-numeric; comparing null with string.Empty does not
            // throw.
            if( strNumber == string.Empty || strNumber == null )
                return false;      
            for (int i = 0; i < strNumber.Length; ++ i)
                {
                    
                    // Signs, decimal points and exponents all fail this per-character check.
                    if(!Char.IsNumber(strNumber,i))
                        return false;
            
                }
			 return true;
            
        }
        catch{
        return false;
        }

    }

	


	/// <summary>
	/// Gets the array.
	/// </summary>
	/// <returns>
	/// The array.
	/// </returns>	
	
	public static ArrayList GetArray(string strJsonData, string strProperty)
	{
	     // Collects scalar elements, as strings, from every array stored under this name anywhere,
	     // so two matches are concatenated; "ids":[1,"a"] yields "1","a". Scalars inside nested
	     // objects are collected too, and the inner loop stops at the first ArrayEnd token it
	     // meets.
	     ArrayList arr = new ArrayList();
       	 arr.Clear();
         JsonReader reader = new JsonReader(strJsonData);
         while (reader.Read())
        {
            if (reader.Token.ToString() == "PropertyName" && reader.Value.ToString() == strProperty)
            {
                reader.Read();
                if (reader.Token.ToString() == "ArrayStart")
                {
                    while (reader.Token.ToString() != "ArrayEnd")
                    {
                        reader.Read();
                        if (reader.Token.ToString() == "Double" || reader.Token.ToString() == "Int" ||
                            reader.Token.ToString() == "Long" || reader.Token.ToString() == "String")
                        {
                            arr.Add(reader.Value.ToString());
                        }           
                    }                    
                }
            }    
        }
        return arr;
	}


    /// <summary>
    /// Like GetArray, but object elements are added as JSON object strings, kept in order among the
    /// scalar elements.
    /// </summary>
    public static ArrayList GetArrayJson(string strJsonData, string strProperty)
    {
        ArrayList arr = new ArrayList();
        arr.Clear();
        JsonReader reader = new JsonReader(strJsonData);
        while (reader.Read())
        {
            if (reader.Token.ToString() == "PropertyName" && reader.Value.ToString() == strProperty)
            {
                reader.Read();
                if (reader.Token.ToString() == "ArrayStart")
                {
                    while (reader.Token.ToString() != "ArrayEnd")
                    {
                        reader.Read();
                        if (reader.Token.ToString() == "Double" || reader.Token.ToString() == "Int" ||
                            reader.Token.ToString() == "Long" || reader.Token.ToString() == "String")
                        {
                            arr.Add(reader.Value.ToString());

                        }  
                        else if (reader.Token.ToString() == "ObjectStart") {
                            // Each object is rebuilt from its property tokens with every value
                            // quoted as a string, so {"id":1} becomes {"id":"1"}; an object with
                            // no properties adds nothing.
                            string strObjValue = string.Empty;
                    
                            while (reader.Token.ToString() != "ObjectEnd") {
                               reader.Read();
                                if (reader.Token.ToString() == "PropertyName")
                                {
                                    string strNewProperty = reader.Value.ToString();
                                    reader.Read();
                                    string strValue = reader.Value.ToString();
                                    string strAdd =  JsonForIOS.AddValueToJson(strNewProperty,strValue,JsonType.String);
                                    Debug.Log(strAdd);
                                   
                                    strObjValue += (strAdd);
                                }   

                            }
                            if( strObjValue != string.Empty) {
                                Debug.Log(strObjValue);
                                string strInnerValue = JsonForIOS.GetJsonData(strObjValue);
                                Debug.Log(strInnerValue);
                                arr.Add(strInnerValue);
                            }
                    
                        }   
                    }                    
                }
            }    
        }
        return arr;
    }
}
