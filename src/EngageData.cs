/*
 * Holds the hiring state as three static tables keyed by hero id: offered heroes (store), hired
 * heroes (engage) and the hired heroes in the army, which is a subset of hired. It also runs the
 * store refresh countdown. A single instance from getInstance holds engageMax and the index arrays
 * that map UI slots to keys. The index-based methods read the key arrays, so the matching array
 * must be filled before they are called. Because the tables are static, every instance shares
 * them.
 */
using UnityEngine;
using System.Collections;

public class EngageData {
	public int engageMax;
	/// <summary>
	/// Decides in setTimeCurTime whether the refresh button shows the free label or the diamond
	/// cost.
	/// </summary>
	public static int FreeRefresh_count = 0;
	
	private static EngageData _instance;
	
	public static Hashtable _storeList = new Hashtable();
	public static Hashtable _engageList = new Hashtable();
	public static Hashtable _armyList = new Hashtable();
	
	public float _updateEngageListStartTime;
	public int _updateEngageListDelayTime;
	
	/// <summary>
	/// Slot-to-key map for hired heroes, used by the engage, army and unengage calls that take a
	/// slot index.
	/// </summary>
	public string[] _keys = new string[20];
	public string[] _storeKeys = new string[4];
	public string[] _engageKeys = new string[20];
	public string[] _armyKeys = new string[3];
	
	public int _curStoreIndex;
	public int _curEngageIndex;
	public int _curArmyIndex;
	
	public int _updateTick;
	
	public EngageData(){
		_updateEngageListStartTime = Time.time;
	}
	
	/// <summary>
	/// On the first call this reads the "HeroMax" config value once into engageMax. A config value
	/// that is not an integer makes Convert.ToInt32 throw here.
	/// </summary>
	public static EngageData getInstance(){
		if(_instance == null){
			_instance = new EngageData();
			_instance.engageMax = System.Convert.ToInt32(StaticTableData.Get_Config_ForKey("HeroMax").Get_StrValue_ForKey("Value"));
			Debug.Log("engageMax is " + _instance.engageMax);
		}
			
		return _instance;
	}
	
	public void initEngage(){
		_storeList.Clear();
		_engageList.Clear();
		_armyList.Clear();
	}
	
	/// <summary>
	/// Restarts the countdown from now with the given delay and updates refresh button 0. The label
	/// shows only when the delay is zero and FreeRefresh_count is non-zero; in every other case the
	/// diamond shows. With no buttons registered, only the timer is updated.
	/// </summary>
	public void setTimeCurTime(int time){
		_updateEngageListDelayTime = time;
		_updateEngageListStartTime = Time.time;
		if(EngageUIManager._buttonManager.Count == 0)
			return;
		if(_updateEngageListDelayTime == 0 && FreeRefresh_count != 0){
			((GameObject)EngageUIManager
			    	     ._buttonManager[0]).transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = 
				StaticTableData.GetTips(110019.ToString());
			((GameObject)EngageUIManager
		    	     ._buttonManager[0]).transform.FindChild("Label").gameObject
				     .SetActiveRecursively(true);
				     ((GameObject)EngageUIManager
				     ._buttonManager[0]).transform.FindChild("Diamond").gameObject
				     .SetActiveRecursively(false);
		}
		else if(_updateEngageListDelayTime == 0 && FreeRefresh_count == 0){
			((GameObject)EngageUIManager
			     ._buttonManager[0]).transform.FindChild("Label").gameObject
				     .SetActiveRecursively(false);
			((GameObject)EngageUIManager
			     ._buttonManager[0]).transform.FindChild("Diamond").gameObject
				     .SetActiveRecursively(true);
			
		}else{
			((GameObject)EngageUIManager
			     ._buttonManager[0]).transform.FindChild("Label").gameObject
				     .SetActiveRecursively(false);
			((GameObject)EngageUIManager
			     ._buttonManager[0]).transform.FindChild("Diamond").gameObject
				     .SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Remaining time is the delay minus the whole seconds elapsed, split into hours, minutes and
	/// seconds. For example, a delay of 3725 with 0 elapsed gives 1 h, 2 min, 5 s, so "01:02:05". A
	/// negative seconds part returns "00:00:00".
	/// </summary>
	public string getEngageUpdateTime(){
		int leaveTime = 0;
		leaveTime = _updateEngageListDelayTime - (int)(Time.time - _updateEngageListStartTime);
		int hour = leaveTime / 3600;
		int minu = (leaveTime - hour * 3600) /60;
		int sec = leaveTime - hour * 3600 - minu * 60;
		if(sec <0)
			return "00:00:00";
		string sHour = null;
		if(hour < 10){
			sHour = "0" + hour;
		}else{
			sHour = string.Empty + hour;
		}
		string sMinu = null;
		if(minu < 10){
			sMinu = "0" + minu;
		}else{
			sMinu = string.Empty + minu;
		}
		string sSec = null;
		if(sec < 10){
			sSec = "0" + sec;
		}else{
			sSec = string.Empty + sec;
		}
		return sHour + ":" + sMinu + ":" + sSec;
	}
	
	/// <summary>
	/// Uses a fixed 7200 seconds (two hours) and ignores _updateEngageListDelayTime. It restarts
	/// the clock when it fires, so it returns true at most once per period.
	/// </summary>
	public bool isTimeFinish(){
		if(Time.time - _updateEngageListStartTime >= 7200){
			_updateEngageListStartTime = Time.time;
			return true; 
		}
			
		return false;
	}
	
	/// <summary>
	/// Emptying the store also restarts the refresh clock.
	/// </summary>
	public void clearStorePool(){
		_storeList.Clear();
		_updateEngageListStartTime = Time.time;
	}
	
	public void updateEngageStorePool(string tid, EngageActor aHero){
		// Hashtable.Add throws on a duplicate id, so the store must be cleared before it is
		// refilled.
		_storeList.Add(tid, aHero);
	}
	
	public void clearEngagePool(){
		_engageList.Clear();
		_armyList.Clear();
	}
	
	/// <summary>
	/// Builds a hired hero from one server record. Index 10 is the id, and 2 is the star count,
	/// stored both as a letter and as a number. Indexes 4, 7, 8, 9 and 11–15 are numeric stats. A
	/// non-zero value at index 5 puts the hero in the army table as well. Name, exp rate, image and
	/// genius come from the role table.
	/// </summary>
	public void updateEngagePool(string[] brosData){
		EngageActor aHero = new EngageActor();
		aHero._tId = brosData[10];
		aHero._name = StaticTableData.Get_RoleData_ForKey(aHero._tId).Get_StrValue_ForKey("Name");
		aHero._starLevel = getLevel(brosData[2]);
		aHero._price = System.Convert.ToInt32(brosData[4]);
		aHero._startNum = System.Convert.ToInt32(brosData[2]);
		aHero._level = System.Convert.ToInt32(brosData[7]);
		aHero._exp = System.Convert.ToInt32(brosData[8]);
		aHero._expMax = System.Convert.ToInt32(brosData[9]);
		// The table value is a percentage, so 150 becomes 1.5.
		aHero._ExpMagnification = (float)System.Convert.ToDouble(StaticTableData.Get_RoleData_ForKey(aHero._tId).Get_StrValue_ForKey("ExpMagnification"))/100f;
		aHero._headId = GameData.GetHeadIDWithID(StaticTableData.Get_RoleData_ForKey(aHero._tId).Get_StrValue_ForKey("ImageID"));
		aHero._genius1 = StaticTableData.Get_RoleData_ForKey(aHero._tId).Get_StrValue_ForKey("Genius");
		aHero._hp = System.Convert.ToInt32(brosData[11]);
		aHero._atk = System.Convert.ToInt32(brosData[12]);
		aHero._def = System.Convert.ToInt32(brosData[13]);
		aHero._speed = System.Convert.ToInt32(brosData[14]);
		aHero._value = System.Convert.ToInt32(brosData[15]);
		aHero._isEngaged = true;
		if(System.Convert.ToInt32(brosData[5]) != 0){
			aHero._isInArmy = true;	
			_armyList.Add(aHero._tId, aHero);
		}else{
			aHero._isInArmy = false;
		}
		// Added after the army table, so a duplicate id throws here even after the army entry has
		// been made.
		_engageList.Add(aHero._tId, aHero);
	}
	
	/// <summary>
	/// Maps "1".."5" to D, C, B, A, S; any other value gives an empty string.
	/// </summary>
	public string getLevel(string star){
		if(star == "1")
			return "D";
		else if(star == "2")
			return "C";
		else if(star == "3")
			return "B";
		else if(star == "4")
			return "A";
		else if(star == "5")
			return "S";
		return string.Empty;
	}
	
	public bool isInEngageList(string codeId){
		foreach(string key in _engageList.Keys){
			if(key.ToString() == codeId)
				return true;
		}
		return false;
	}
	
	public bool isInStoreEngageList(string codeId){
		foreach(string key in _storeList.Keys){
			if(key.ToString() == codeId)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Copies the store entry at this slot into the hired table under the same key; the store entry
	/// stays in place.
	/// </summary>
	public void engageOneActor(int index){
		Debug.Log(getInstance()._storeKeys[index]);
		_engageList.Add(getInstance()._storeKeys[index], (EngageActor)_storeList[getInstance()._storeKeys[index]]);
	}
	
	public void unEngageOneActor(int index){
		Debug.Log(_keys[index]);
		_engageList.Remove(_keys[index]);
	}
	
	public void unEngageOneActor(string key){
		_engageList.Remove(key);
	}
	
	public void armyOneActor(int index){
		_armyList.Add(_keys[index], (EngageActor)_engageList[_keys[index]]);
	}
	
	/// <summary>
	/// Clears _isInArmy on the hired entry. The key must still be in _engageList, or the cast
	/// result is null and this throws.
	/// </summary>
	public void leavelArmy(int index){
		_armyList.Remove(_armyKeys[index]);
		((EngageActor)_engageList[_armyKeys[index]])._isInArmy = false;
	}
	
	/// <summary>
	/// The army cap is the same engageMax that limits hires.
	/// </summary>
	public bool isArmyFull(){
		if(_armyList.Count >= engageMax)
			return true;
		return false;
	}
}
