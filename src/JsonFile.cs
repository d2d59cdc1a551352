/*
 * Parses JSON from a file path or a string into LitJson data held on the instance, and writes a
 * JsonWriter's accumulated text to a file. LoadString is a swappable string entry point.
 */
using UnityEngine;
using LitJson;

public class JsonFile {
    
    public JsonData m_Data;
    public MyJsonData m_MyData;
    public delegate void LoadStringFunc(string Name);
    public LoadStringFunc LoadString;

    public JsonFile () {
        m_Data = null;
        m_MyData = null;
        // String loading defaults to LitJson parsing into m_Data; reassigning it to
        // MyJsonDataLoadString fills m_MyData instead.
        LoadString = JsonDataLoadString;
    }
    
    public void LoadFile (string FileName) {
        System.IO.StreamReader s = new System.IO.StreamReader(FileName);
        Debug.Log(FileName);
        m_Data = JsonMapper.ToObject(s);
        s.Close();
    }

    public void JsonDataLoadString(string S) {
        m_Data = JsonMapper.ToObject(S);    
    }

    public void MyJsonDataLoadString(string S) {
        m_MyData = new MyJsonData();
        m_MyData.ToJson(S);
    }
    
    public JsonData GetData () {
        return m_Data;
    }

    public static void CreateFile (string FileName, JsonWriter pWriter)
    {
        // A null writer creates no file.
        if (pWriter == null) {
            return;
        }
        System.IO.StreamWriter Writer = new System.IO.StreamWriter(FileName);
        Writer.Write(pWriter.ToString());
        Writer.Close();
    }
}
