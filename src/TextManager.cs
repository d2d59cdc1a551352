/*
 * A lazily created single instance validates role names. isValidName lowercases a name and rejects
 * any that holds an invalidchar character or a StaticTableData.AbuseTxtList entry, storing the
 * offending text in the static abuseText. initText loads the rows of abuse.txt into abuselist.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class TextManager
{
	private char[] invalidchar = new char[]{
		'#',' ','\\','/','*','(',')','[',']','{','}','@','%','&','+','=',',','.','/','?',';',':','\'','"'
	};
	
	private ArrayList abuselist;
	
	private static TextManager _instance;
	
	public static string  abuseText;
	
	private TextManager()
	{
	}
	
	public static TextManager getInstance()
	{
		if(_instance == null)
		{
			_instance = new TextManager();
		}
		return _instance;
	}
	
	public void initText()
	{
		Regex reg=new Regex("\r\n");
		StreamReader sr=File.OpenText(Application.dataPath + "/Resources/table/Net/abuse.txt");
		string s_file=sr.ReadToEnd();
		// Splitting only on "\r\n" keeps a file with bare "\n" line endings as a single row. Empty
		// rows, such as the one after a trailing line break, are skipped.
		string [] tmp = reg.Split(s_file);
		abuselist = new ArrayList();
		foreach(string ss_row in tmp)
		{
			if(ss_row != string.Empty)
			{
				abuselist.Add(ss_row);
			}
		}
		//关于过滤敏感字符目前使用拆分，增加与减少敏感字符方便维护.
		//用ArrayList,之后\r\n会出现"/r/n",导致字符串出现异常.需要在赋值时表加非空字符要求.		
	}
	
	public bool isValidName(string rolename)
	{
		string  tmpname = rolename.ToLower();
		if(tmpname.Contains("|"))
		{
			tmpname.Remove(tmpname.Length-1);
		}
		
		// Special characters are checked before abuse words, and the first hit wins. For "Ab c",
		// the space fails the check and sets abuseText to " ".
		for(int i=0; i < invalidchar.Length; i++)
		{
			if(tmpname.Contains(invalidchar[i].ToString()))
			{
				abuseText = invalidchar[i].ToString();
				Debug.Log("不能使用空格等特殊字符");
				return false;
			}
		}
		
		for(int i = 0; i < StaticTableData.AbuseTxtList.Count; i ++)
		{
			if(tmpname.Contains(StaticTableData.AbuseTxtList[i] as string))
			{
				abuseText = (string)StaticTableData.AbuseTxtList[i];
				Debug.Log ("不能包含 \"" + StaticTableData.AbuseTxtList[i] + "\"字样 ");
				return false;
			}
		}
		
		return true;
	}
	
	
}
