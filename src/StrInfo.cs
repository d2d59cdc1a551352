/*
 * Parses a simplified JSON text into a tree of MyJsonData nodes that can be looked up by key or by
 * position. ReadString splits off the text before the next brace, colon or comma and returns it
 * together with the delimiter and the rest of the text. ToJson recurses on that rest, treating
 * text before a colon as a key and handing the value to a child node. The value text becomes that
 * child's key, which ToString returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StrInfo
{
    /// <summary>
    /// Holds the delimiter that ended the token, or '\0' if none was found. m_CStr is the cleaned
    /// token and m_NStr is the text after the delimiter.
    /// </summary>
    public char m_FChar;
    public string m_CStr = string.Empty;
    public string m_NStr = string.Empty;
    public StrInfo()
    {
    }
}

public class MyJsonData
{
    public IDictionary<string, MyJsonData> m_Table;
    public ArrayList m_Array;
    public string m_Key;
    public MyJsonData m_Pre;
    public bool m_IsTemp;
    public int Count;

    public MyJsonData()
    {
        m_Table = new Dictionary<string, MyJsonData>();
        m_Array = new ArrayList();
    }

    public StrInfo ToJson(string S)
    {
        StrInfo StrChar = ReadString(S);
        if (StrChar.m_FChar == ':')
        {
            m_Key = StrChar.m_CStr;
            MyJsonData Data = new MyJsonData();
            Data.m_Pre = this;
            StrChar = Data.ToJson(StrChar.m_NStr);
            if (Data.m_IsTemp == false)
            {
                m_Array.Add(Data);
                // Dictionary.Add throws on a duplicate key.
                m_Table.Add(Data.m_Key, Data);
                ++Count;
            }
            return StrChar;
        }
        else if (StrChar.m_FChar == ',')
        {
            m_Key = StrChar.m_CStr;
            return StrChar;
        }
        else if (StrChar.m_FChar == '}')
        {
            m_Key = StrChar.m_CStr;
            return StrChar;
        }
        else if (StrChar.m_FChar == '{')
        {
            // An opening brace makes this node a container that is not stored itself. Its members
            // go to the parent if there is one, and to this node if it is the root. With
            // {"a":"1"}, the root gets key a, whose single child has key 1.
            m_IsTemp = true;
            while (StrChar.m_FChar != '}')
            {
                MyJsonData Data = new MyJsonData();
                StrChar = Data.ToJson(StrChar.m_NStr);
                if (m_Pre == null)
                {
                    m_Array.Add(Data);
                    m_Table.Add(Data.m_Key, Data);
                    ++Count;
                    continue;
                }
                m_Pre.m_Array.Add(Data);
                m_Pre.m_Table.Add(Data.m_Key, Data);
                ++m_Pre.Count;
            }
            // Consumes the delimiter that follows the closing brace, such as the comma before the
            // next member.
            StrChar = ReadString(StrChar.m_NStr);
            return StrChar;
        }
        return StrChar;
    }

    public StrInfo ReadString(string S)
    {
        StrInfo Str = new StrInfo();
        if (S == string.Empty || S == null)
            return Str;
        // The whole input is scanned for a delimiter, so a token of any length is kept whole.
        char[] CharS = S.ToCharArray();
        int i;
        for (i = 0; i < CharS.Length; ++i)
        {
            if (CharS[i] == '{' || CharS[i] == '}' || CharS[i] == ':' || CharS[i] == ',')
            {
                Str.m_FChar = CharS[i];
                break;
            }
            Str.m_CStr += CharS[i].ToString();
        }
        if (i + 1 < CharS.Length)
            Str.m_NStr = S.Substring(i + 1);
        Str.m_CStr = FormatStr(Str.m_CStr);
        return Str;
    }

    public string FormatStr(string S)
    {
        char[] CharS = S.ToCharArray();
        string Str = string.Empty;
        for (int i = 0; i < S.Length; ++i)
        {
            // Quotes and whitespace are dropped anywhere in the token, including inside quoted
            // values.
            if (CharS[i] != '"' && CharS[i] != '\n' && CharS[i] != '\r' && CharS[i] != ' ' && CharS[i] != '\t')
                Str += CharS[i].ToString();
        }
        return Str;
    }

    public override string ToString()
    {
        return (m_Array[0] as MyJsonData).m_Key;
    }

    public MyJsonData this[string prop_name]
    {
        get { return m_Table[prop_name]; }
        set {  }
    }

    public MyJsonData this[int index]
    {
        get { return m_Array[index] as MyJsonData; }
        set {  }
    }
}
