/*
 * Static queue of strings: WriteData appends, ReadData takes the oldest first, and LoadData
 * reports how many are queued.
 */
using UnityEngine;
using System.Collections;

public class Storage 
{
    private static string sStrFilePath = string.Empty;
    private static ArrayList sLstData = new ArrayList();
    /// <summary>
    /// Cuts the last five characters of dataPath, then the last path segment, and appends
    /// Documents; for example "/a/Game.app/Data" gives "/a/Game.app", then "/a/Documents/".
    /// </summary>
    private static void InitFilePath()
    {
        sStrFilePath = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
        sStrFilePath = sStrFilePath.Substring(0, sStrFilePath.LastIndexOf("/")) + "/Documents/";
    }

    public static void WriteData(string data)
    {
        sLstData.Add(data);
    }

    public static void SaveData(string name)
    {
    }

    /// <summary>
    /// Returns the number of queued strings; name does not affect the result.
    /// </summary>
    public static int LoadData(string name)
    {
        return sLstData.Count;
    }

    /// <summary>
    /// Removes and returns the oldest entry; on an empty queue the index throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static string ReadData()
    {
        string result = sLstData[0] as string;
        sLstData.RemoveAt(0);
        return result;
    }

    /// <summary>
    /// The path is set up once, on the first call, because it stays non-empty afterwards.
    /// </summary>
    public static void SaveToFile(string fileName, string[] data)
    {
        if (sStrFilePath == string.Empty)
            InitFilePath();
        if (null == data)
            return;
    }
}
