// Stand-in for NGUI 2.x UILabel: holds its text; processedText keeps at most maxLineCount lines.
using UnityEngine;

[StandIn]
public class UILabel : UIWidget
{
	public string text = "";
	public int maxLineCount;

	public string processedText
	{
		get
		{
			string t = text ?? "";
			if (maxLineCount <= 0) return t;
			string[] lines = t.Split('\n');
			return lines.Length <= maxLineCount ? t : string.Join("\n", lines, 0, maxLineCount);
		}
	}

	public override Vector2 relativeSize
	{
		get
		{
			string[] lines = processedText.Split('\n');
			int w = 0;
			foreach (string l in lines) w = Mathf.Max(w, l.Length);
			return new Vector2(w, lines.Length);
		}
	}
}
