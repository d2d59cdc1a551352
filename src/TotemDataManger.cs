/*
 * Keeps three countdowns in a lazily created singleton. setTimeCurTime stores a remaining time
 * given by the server and stamps the local Time.time. getUpdateTime subtracts the seconds since
 * that stamp and formats what is left as HH:MM:SS. isTimeFinish reports when 7200 seconds have
 * passed since the stamp.
 */
using UnityEngine;

public class TotemDataManger {
	public int ReCount = 0;
	public int[]	_updateStartTimeS = new int[3]{0, 0, 0};
	/*更新开始的时间*/
	public float[]	_updateDelayTimeS = new float[3]{0, 0, 0};
	private static TotemDataManger  instance = null;
	public  static TotemDataManger  Get()
	{
		if(instance == null){
			instance = new TotemDataManger();
		}
		return instance;
	}

	public string getUpdateTime(int Index){
		int TimeColdTime = 0;
		// For example, a start of 3725 with 5 seconds gone leaves 3720, shown as 01:02:00, and
		// anything below zero shows 00:00:00.
		TimeColdTime = _updateStartTimeS[Index] - (int)(Time.time - _updateDelayTimeS[Index]);
		
		int hour = TimeColdTime/3600;
		
		int min = (TimeColdTime - hour * 3600)/60;
		
		int sec = TimeColdTime - hour * 3600 - min * 60;
		if(TimeColdTime < 0){
			return "00:00:00";
		}
		string strhour = "";
		string strmin  = "";
		string strsec  = "";
		if(hour < 10){
			strhour = "0" + hour;
		}else{
			strhour = "" + hour;
		}
		if(min < 10){
			strmin = "0" + min;
		}else{
			strmin = "" + min;
		}
		if(sec < 10){
			strsec = "0" + sec;
		}else{
			strsec = "" + sec;
		}
		return strhour + ":" + strmin + ":" + strsec;
	}
	//判断是否已过两小时
	public bool	isTimeFinish(int Index){
		if((Time.time - _updateDelayTimeS[Index]) >= 7200f){
			// Restamping means the next true comes 7200 seconds later, and getUpdateTime also
			// counts from the new stamp.
			_updateDelayTimeS[Index] = Time.time;
			return true;
		}
		return false;
	}
	
	//	--------------------------------------------------------------------------------------------
	//	FUNCTION:设置服务器时间
	public	void	setTimeCurTime(int time, int Index) {
		_updateStartTimeS[Index] = time;
		//	标记本地时间，做时间流动计数用
		_updateDelayTimeS[Index]= Time.time;
		
		//更新计时器的时间
		TotemUIManager.LabelS_Time[Index].text = getUpdateTime(Index);
	}
	
}
