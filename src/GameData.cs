/*
 * Holds global game state in static fields and provides helpers that read and change it, so every
 * caller shares one copy. Fight results are staged here through setExpShow, setGoldShow and
 * setEquipShow and the f_ fields. Set_win then credits tasks for the defeated enemies, and Account
 * pays out gold and sends money messages. A reward draw must start with setGainReward, which fills
 * the shared _gain and _isOpen arrays that the getGainReward and See methods read. Other helpers
 * wrap Unity's random ranges, convert between ID strings, and call singletons such as HeroTeam,
 * Bag and TaskManager.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public static class GameData
{
	/// <summary>
	/// Read once when the class is first used, so a later change in resolution is not reflected
	/// here.
	/// </summary>
	public static int SW = Screen.width;

	public static int SH = Screen.height;

	public static float[] EngageCoefficient = new float[]
	{
		1f,
		1.49f,
		1.81f,
		2.33f,
		3.27f,
		5f
	};

	public static float ProfessionGeniusInjure = 105f;

	public static float ProfessionGeniusRate = 5f;

	public static GameObject tuitu;

	public static MapType mapType;

	public static int x_camera_world = 0;

	public static int y_camera_world = 0;

	public static int bout_max = 10;

	public static EquipData s_Equip = new EquipData();

	public static string[] ItemCard = new string[]
	{
		"1100400001",
		"1100400002",
		"1100400003",
		"1100400004",
		"1100400005",
		"1100400006"
	};

	/// <summary>
	/// Caches the HeroTeam instance at class initialization, but the methods below call
	/// HeroTeam.Get() again each time.
	/// </summary>
	public static HeroTeam team = HeroTeam.Get();

	public static string mapLevel = string.Empty;

	public static string tileId = string.Empty;

	public static int playerDir = 0;

	public static int f_exp = 2;

	public static int f_Rexp = 0;

	public static int f_gold = 0;

	public static int f_Diamond = 0;

	public static string f_spn0 = "0";

	public static string f_spn1 = "0";

	public static string f_spn2 = "0";

	public static string f_name1 = "0";

	public static string f_name2 = "0";

	public static string f_name3 = "0";

	/// <summary>
	/// Three drop slots that Account reads; empty slots stay null.
	/// </summary>
	public static EquipCard[] f_DropEquip = new EquipCard[3];

	public static EquipData f_DropEquipData = new EquipData();

	public static fightType fight_type = fightType.PvM_Adventure;

	public static int teamCountL = 0;

	public static int f_teamCountR = 3;

	/// <summary>
	/// Enemy roles of the current fight, read by Set_win up to f_teamCountR entries.
	/// </summary>
	public static RoleCard[] f_teamM = new RoleCard[3];

	public static bool IsBlessed = false;

	/// <summary>
	/// Filled by SetMapAtcPoint; its index formula reaches at most 35 when both encoded parts are
	/// in range.
	/// </summary>
	public static string[] AtcPoint = new string[36];

	public static AdventureBuff Buff;

	public static AdventureBuff Debuff;

	public static int DefCoe;

	public static int LevelCoe1;

	public static int LevelCoe2;

	public static int CriCoe;

	public static int HitCoe;

	public static int DodgeCoe;

	public static int SpeedCoe;

	public static int APCoe;

	public static int MasterCoe;

	public static int CriBase;

	public static int CriAdjust;

	public static int MasterAdjust;

	public static int ReChallengeRise;

	public static bool IsLevelUp = false;

	public static int Exp = 0;

	public static int LVExp = 0;

	public static int AwardType;

	public static string AwardExp;

	public static string AwardGold;

	public static string AwardRoleExp;

	public static EquipCard EquipSelection;

	public static int taskMaxOneDay;

	public static int VIPLevelCount;

	public static int VIPLevel;

	public static int VIPDiamond;

	public static int VIPDiamondRequirement;

	public static void SetMapAtcPoint(int mm, int mmm)
	{
		// Takes one part from mm/1000 % 100 and one from mm % 100, both 1-based, and combines them
		// as row * 3 + column. For example, mm = 2003 gives (2 - 1) * 3 + (3 - 1) = 5, so
		// AtcPoint[5] holds mmm as text.
		GameData.AtcPoint[(mm / 1000 % 100 - 1) * 3 + (mm % 100 - 1)] = mmm.ToString();
	}

	public static void SwitchSest(int seat)
	{
		// Swaps a seat with the one after it, so the last seat, which has no neighbour, is left
		// unchanged.
		if (seat < HeroTeam.Get().RoleTeam.Length - 1)
		{
			RoleCard value = HeroTeam.Get().RoleTeam[seat];
			HeroTeam.Get().RoleTeam[seat] = HeroTeam.Get().RoleTeam[seat + 1];
			HeroTeam.Get().RoleTeam[seat + 1] = value;
		}
	}

	public static string GetItemWithMap()
	{
		// The int Range excludes its upper bound, so this draws 0 to 4 only. The same number picks
		// the returned card and builds the prop id added to the bag.
		int num = GameData.Range(0, 5);
		string result = GameData.ItemCard[num];
		Bag.GetBagInstance().addProp((100000 + num).ToString(), 1);
		return result;
	}

	public static string GetItemWithMapSee()
	{
		// Draws like GetItemWithMap but adds nothing to the bag.
		int num = GameData.Range(0, 5);
		string result = GameData.ItemCard[num];
		return result;
	}

	public static int[] _gain;

	public static int _gainIndex;

	public static bool[] _isOpen;

	public static void setGainReward(int[] gain, int gainIndex)
	{
		GameData._gain = gain;
		// The caller's index is 1-based. That slot is marked open below so the See draws skip it,
		// and it must lie between 1 and the array length.
		GameData._gainIndex = gainIndex - 1;
		int num = GameData._gain.Length;
		GameData._isOpen = new bool[num];
		for (int i = 0; i < num; i++)
		{
			GameData._isOpen[i] = false;
		}
		GameData._isOpen[GameData._gainIndex] = true;
	}

	public static int getGainReward()
	{
		Debug.Log("_gain[_gainIndex] is " + GameData._gain[GameData._gainIndex]);
		return GameData._gain[GameData._gainIndex];
	}

	public static int getGainRewardSee()
	{
		int num = 0;
		while (true)
		{
			// Retries random picks among indexes 0 to 4 until one is unopened, then marks it open
			// so later draws skip it.
			num = GameData.Range(0, 5);
			if (!GameData._isOpen[num])
			{
				break;
			}
		}
		Debug.Log("_gain[index] is " + GameData._gain[num]);
		GameData._isOpen[num] = true;
		return GameData._gain[num];
	}

	public static bool isAllOpen()
	{
		// Checks only the first five slots, matching the range used by getGainRewardSee.
		for (int i = 0; i < 5; i++)
		{
			if (!GameData._isOpen[i])
			{
				return false;
			}
		}
		return true;
	}

	public static EquipCard getEquipCard()
	{
		EquipCard result = EquipCard.CreatEquipCard(GameData.getGainReward().ToString(), 1);
		// Only the real reward updates f_DropEquipData; the See variant just creates a card.
		GameData.f_DropEquipData = result.ReturnData();
		return result;
	}

	public static EquipCard getEquipCardSee()
	{
		EquipCard result = EquipCard.CreatEquipCard(GameData.getGainRewardSee().ToString(), 1);
		return result;
	}

	/// <summary>
	/// Each entry is a percent chance.
	/// </summary>
	public static int Get_result(int[] num)
	{
		float[] array = new float[num.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (float)num[i] / 100f;
		}
		float num2 = GameData.Range(0f, 1f);
		// num3 is the chance that no entry hits, the product of (1 - p). If the roll falls below
		// it, 100 means no result. Otherwise an index is picked in proportion to its weight. For
		// example, {20, 30} gives 0.8 * 0.7 = 0.56; above that, a draw in 0 to 49 returns 0 when
		// below 20, else 1.
		float num3 = 1f - array[0];
		for (int j = 1; j < array.Length; j++)
		{
			num3 *= 1f - array[j];
		}
		if (num2 < num3)
		{
			return 100;
		}
		int total = num[0];
		for (int j = 1; j < num.Length; j++)
		{
			total += num[j];
		}
		int num4 = GameData.Range(0, total);
		total = 0;
		for (int j = 0; j < array.Length; j++)
		{
			total += num[j];
			if (num4 < total)
			{
				return j;
			}
		}
		return 100;
	}

	public static float Range(float a, float b)
	{
		return UnityEngine.Random.Range(a, b);
	}

	public static int Range(int a, int b)
	{
		return UnityEngine.Random.Range(a, b);
	}

	public static void LoadPlayerData()
	{
	}

	public static int Get_int_MainRole()
	{
		return 0;
	}

	public static RoleCard Get_RC_MainRole()
	{
		return HeroTeam.Get().RoleTeam[0];
	}

	public static RoleCard Get_RC_Role(int aIndex)
	{
		// Only seats 0 to 2 are served, and anything else returns null.
		if (aIndex > 2 || aIndex < 0)
		{
			return null;
		}
		return HeroTeam.Get().RoleTeam[aIndex];
	}

	public static void Account()
	{
		// Adds the staged fight gold to the bag first, so the money message sent below follows the
		// updated amount.
		Bag.GetBagInstance().make_int_Money(GameData.f_gold);
		for (int i = 0; i < GameData.f_DropEquip.Length; i++)
		{
			// Overwritten for each slot, so after the loop it holds the data of the last slot
			// only, or null if that slot is empty.
			GameData.f_DropEquipData = null;
			if (GameData.f_DropEquip[i] != null)
			{
				GameData.f_DropEquipData = GameData.f_DropEquip[i].ReturnData();
			}
		}
		if (GameData.f_gold > 0)
		{
			RoleMsgLogic.Get().sendRoleMoneyMsg();
		}
		if (GameData.f_Diamond > 0)
		{
			RoleMsgLogic.Get().sendRoleGoldMsg();
			Debug.Log("sendMOney");
		}
		GameManager.Refresh();
	}

	public static string GetHeadIDWithID(string s)
	{
		// Replaces the fifth character with '4'. GetIDWithHeadID below puts '1' back, and both
		// need at least five characters.
		return s.Substring(0, 4) + "4" + s.Substring(5);
	}

	public static string GetIDWithHeadID(string s)
	{
		return s.Substring(0, 4) + "1" + s.Substring(5);
	}

	public static string GetHeadIDWithID(ENUM_Sex aSex, ENUM_Profession aProfession)
	{
		// Builds a six-character prefix, the sex number, "00" and the profession number.
		// GetSexWithID reads index 6 and GetProWithID reads from index 9, which matches this
		// layout when sex is a single digit.
		return string.Concat(new object[]
		{
			"110041",
			(int)aSex,
			"00",
			(int)aProfession
		});
	}

	public static string GetRoleImage(ENUM_Sex aSex, ENUM_Profession aProfession)
	{
		return string.Concat(new object[]
		{
			"110011",
			(int)aSex,
			"00",
			(int)aProfession
		});
	}

	public static int GetSexWithID(string s)
	{
		return Convert.ToInt32(s.Substring(6, 1));
	}

	public static int GetProWithID(string s)
	{
		return Convert.ToInt32(s.Substring(9));
	}

	public static string GetRoleIDWithHid(string aRoleHid)
	{
		// Null and empty input return null. Four fixed ids map to set results, and any other id
		// falls back to the same value as the first case.
		if (aRoleHid == string.Empty || aRoleHid == null)
		{
			return null;
		}
		string text = aRoleHid;
		if (text != null)
		{
			if (text == "1100111001")
			{
				return "1101100001";
			}
			if (text == "1100111002")
			{
				return "1101100002";
			}
			if (text == "1101100003")
			{
				return "1100112006";
			}
			if (text == "1100111004")
			{
				return "1100112005";
			}
		}
		return "1101100001";
	}

	public static void Set_Map(string s)
	{
		// Prefixes the numeric map type, so Set_MapType must run first. For example, type 2 with s
		// "05" gives "205".
		GameData.mapLevel = ((int)GameData.mapType).ToString() + s;
	}

	public static void Set_MapType(MapType s)
	{
		Debug.Log(((int)s).ToString());
		GameData.mapType = s;
	}

	public static void Set_win(bool b)
	{
		if (b)
		{
			// Runs only on a win. f_teamCountR must not exceed the three slots of f_teamM.
			for (int i = 0; i < GameData.f_teamCountR; i++)
			{
				// Skips null team entries as empty slots and credits a task for each other
				// enemy in adventure fights.
				if (GameData.fight_type == fightType.PvM_Adventure && GameData.f_teamM[i] != null)
				{
					GameData.Finish_task(GameData.f_teamM[i].Get_string_ID());
				}
			}
		}
	}

	public static void setExpShow(int exp, int Rexp)
	{
		GameData.f_exp = exp;
		GameData.f_Rexp = Rexp;
	}

	public static void setGoldShow(int gold)
	{
		GameData.f_gold = gold;
	}

	public static void setEquipShow(ArrayList AL_ItemID)
	{
		// Resets all three to "0" first. One to three ids fill the slots in order, and any other
		// count leaves them all "0". A non-string entry becomes null through the as cast.
		GameData.f_spn0 = "0";
		GameData.f_spn1 = "0";
		GameData.f_spn2 = "0";
		if (AL_ItemID.Count == 3)
		{
			GameData.f_spn0 = (AL_ItemID[0] as string);
			GameData.f_spn1 = (AL_ItemID[1] as string);
			GameData.f_spn2 = (AL_ItemID[2] as string);
		}
		if (AL_ItemID.Count == 2)
		{
			GameData.f_spn0 = (AL_ItemID[0] as string);
			GameData.f_spn1 = (AL_ItemID[1] as string);
		}
		if (AL_ItemID.Count == 1)
		{
			GameData.f_spn0 = (AL_ItemID[0] as string);
		}
	}

	public static int Get_role()
	{
		return 0;
	}

	public static void Finish_task(string a)
	{
		Debug.Log("=====================================" + a);
		// The id must parse as an integer, or Convert throws.
		TaskManager.getInstance().checkTasking(Convert.ToInt32(a), 1, 1);
	}

	public static bool ProfessionRight(ENUM_Profession a, ENUM_Profession b)
	{
		// True when a's numeric value is exactly ten below b's.
		return a == b - 10;
	}

	public static int GetProfessionGeniusInjure(int a)
	{
		// Scales a by 105 percent and truncates, so 40 gives 42.
		return (int)(GameData.ProfessionGeniusInjure * (float)a / 100f);
	}

	public static bool Pay()
	{
		return true;
	}

	public static void Uploading_Role()
	{
	}

	public static void Download_Role(int ID)
	{
	}

	public static void SellEquip(EquipData ed)
	{
		// Sends the sell message only when fpos is 0; the message itself takes nothing from ed
		// here.
		if (ed.fpos != 0)
		{
			return;
		}
		EquipMsgLogic.Get().sendEquipSellMsg();
	}

	public static void IsWearEquip(EquipCard srcEquip, EquipCard ObjEquip, bool b)
	{
		// These static fields must be set before sendEquipWearMsg, which is called last.
		EquipMsgLogic.SrcEquip = srcEquip;
		EquipMsgLogic.wearEquip = ObjEquip;
		if (b)
		{
			EquipMsgLogic.isWearEquip = 1;
		}
		else
		{
			EquipMsgLogic.isWearEquip = 0;
		}
		EquipMsgLogic.Get().sendEquipWearMsg();
	}

	public static void Uploading_task()
	{
	}

	public static void Download_task()
	{
	}

	public static void HealAll()
	{
		// Heals only the first teamCountL seats and skips empty ones.
		for (int i = 0; i < GameData.teamCountL; i++)
		{
			if (HeroTeam.Get().RoleTeam[i] != null)
			{
				HeroTeam.Get().RoleTeam[i].FullHP();
				HeroTeam.Get().HPprecent[i] = 1f;
			}
		}
	}

	public static void ClearPlayerData()
	{
		// Empties every team seat and then resets the bag, store, tasks, engage data, map events
		// and progress. It ends by closing all UI and calling GameScript.Finish.
		for (int i = 0; i < HeroTeam.Get().RoleTeam.Length; i++)
		{
			HeroTeam.Get().RoleTeam[i] = null;
		}
		Bag.GetBagInstance().Clear();
		StoreData.getInstance().init();
		StoreUIManager.updateMoeny();
		TaskManager.getInstance().initTaskPool();
		EngageData.getInstance().initEngage();
		EngageUIManager.updateArmyInfo();
		EngageUIManager.updateEngageStorePool();
		Bag.GetBagInstance().initPropBag();
		GameScript.mhstEvents = new Hashtable();
		MapWorldManage.buildingActivity.Clear();
		MapWorldManage.sceneProgress = "000000";
		HeroTeam.Get().HPprecent[0] = 1f;
		HeroTeam.Get().HPprecent[1] = 1f;
		HeroTeam.Get().HPprecent[2] = 1f;
		GameManager.CloseAllUI();
		GameScript.Finish();
	}

	public static StuffType GetStuffType(string id)
	{
		// Two id schemes exist. For a "1100" id, the six characters from index 4 decide the type,
		// so the id needs at least ten characters. For example, "1100210001" gives "210001", which
		// is Equip. A leading '4' is split by id[5], where '0' means Item and anything else means
		// Portrait.
		if (id.StartsWith("1100"))
		{
			string text = id.Substring(4, 6);
			if (text.StartsWith("1"))
			{
				return StuffType.Role;
			}
			if (text.StartsWith("2"))
			{
				return StuffType.Equip;
			}
			if (text.StartsWith("30"))
			{
				return StuffType.Skill;
			}
			if (text.StartsWith("31"))
			{
				return StuffType.Buff;
			}
			if (text.StartsWith("32"))
			{
				return StuffType.Fragment;
			}
			if (text.StartsWith("4"))
			{
				string text2 = id.Substring(5, 1);
				if (text2 == "0")
				{
					return StuffType.Item;
				}
				return StuffType.Portrait;
			}
			return StuffType.None;
		}
		else
		{
			if (!id.StartsWith("110"))
			{
				return StuffType.None;
			}
			// Other "110" ids are classified by their fourth character. For example, "1103..."
			// gives Skill, and any unlisted character gives None.
			char c = id[3];
			switch (c)
			{
			case '1':
				return StuffType.Role;
			case '2':
				return StuffType.Equip;
			case '3':
				return StuffType.Skill;
			case '4':
				return StuffType.Item;
			case '5':
				return StuffType.Fragment;
			case '6':
				return StuffType.Monster;
			case '7':
				return StuffType.Task;
			case '8':
				return StuffType.Destiny;
			default:
				return StuffType.None;
			}
		}
	}

	private static Dictionary<string, int> bi;
}
