/*
 * Keeps two in-memory logs: a debug list shown in an on-screen box next to a frames-per-second
 * reading, and a user log capped at 30 lines that callers page through a few lines at a time. The
 * component persists across scene loads, and all callers share the static lists.
 */
using UnityEngine;
using System.Collections;

public class Log : MonoBehaviour
{
	private static ArrayList sLstDebugLog = new ArrayList();

	private static ArrayList sLstUserLog = new ArrayList();
	/// <summary>
	/// Adding a 31st line drops the oldest one.
	/// </summary>
	private const int USER_LOG_MAX = 30;
	/// <summary>
	/// Index of the newest line on the current page; GetUserLog reads backward from it for
	/// sIntLineCount lines.
	/// </summary>
	private static int sIntLineIndex;
	private static int sIntLineCount = 2;

	private float mFRefreshTimeSum;
	private int mIntFrameCount;
	private int mIntFramesPerSecond;
	private Rect mLogBox;
	private GUIStyle mLogStyle;
	/// <summary>
	/// Number of debug lines shown; it also sizes the box in Awake, so it must be set before then,
	/// for example in the inspector.
	/// </summary>
	public int mLineCount;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		mFRefreshTimeSum = 0f;
		mIntFrameCount = 0;
		mLogStyle = new GUIStyle();
		mLogStyle.normal.textColor = Color.yellow;
		mLogStyle.alignment = TextAnchor.UpperLeft;
		mLogBox = new Rect(2, 2, Screen.width / 2, mLogStyle.lineHeight * mLineCount + 40);
	}
	
	void Update()
	{
		mFRefreshTimeSum += Time.deltaTime;
		mIntFrameCount++;
		if (mFRefreshTimeSum >= 1f)
		{
			// Inverts the average frame time over the window; for example, 60 frames in 1.0 s
			// gives 60.
			mIntFramesPerSecond = (int)(1f / (mFRefreshTimeSum / mIntFrameCount));
			mFRefreshTimeSum = 0f;
			mIntFrameCount = 0;
		}
	}

	public static void AddDebugLine (string line)
	{
		sLstDebugLog.Add (line);
	}
	
	public static void AddLine (string line)
	{
		sLstUserLog.Add (line);
		if (sLstUserLog.Count > USER_LOG_MAX)
		{
			sLstUserLog.RemoveAt (0);
		}
	}
	
	public static void SaveDebugLog ()
	{
		string[] arrLogs = new string[sLstDebugLog.Count];
		sLstDebugLog.CopyTo (arrLogs);
		Storage.SaveToFile ("Log", arrLogs);
	}

	public static string GetUserLog ()
	{
		if (sLstUserLog.Count == 0)
		{
			return null;
		}
		
		string output = null;
		for (int i = sIntLineIndex; (i > (sIntLineIndex - sIntLineCount)) && (i >= 0); i--)
		{
			string line = sLstUserLog [i] as string;
			if (output == null)
			{
				output = line;
			}
			else
			{
				output += ("\n" + line);
			}
		}
		return output;
	}
	
	public static void ResetPageIndex ()
	{
		sIntLineIndex = sLstUserLog.Count - 1;	
	}
	
	public static void SetPageUp ()
	{
		// Moves back only while a full page still fits above index 0.
		if ((sIntLineIndex - sIntLineCount) >= 0)
		{
			sIntLineIndex--;
		}
	}
	
	public static void SetPageDown ()
	{
		if (sIntLineIndex < (sLstUserLog.Count - 1))
		{
			sIntLineIndex++;
		}
	}
	
	public static void SetLineCount (int count)
	{
		sIntLineCount = count;
		ResetPageIndex ();
	}
	
	public static void ClearUserLog ()
	{
		sLstUserLog.Clear ();
	}
	
	void OnGUI()
	{
		string output = "_[Debug Log <Frame:" + mIntFramesPerSecond + "/s> ]_______";
		if (sLstDebugLog.Count > 0)
		{
			if (sLstDebugLog.Count > mLineCount)
			{
				for (int j = 0; j < mLineCount; j++)
				{
					// When there are more lines than fit, only the last mLineCount are shown, the
					// oldest of them first.
					output += ("\n" + sLstDebugLog [sLstDebugLog.Count - mLineCount + j]);
				}
			}
			else
			{
				for (int j = 0; j < sLstDebugLog.Count; j++)
				{
					output += ("\n" + sLstDebugLog [j]);
				}
			}
		}
		GUI.Box(mLogBox, output, mLogStyle);
	}
}
