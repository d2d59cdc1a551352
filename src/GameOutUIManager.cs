/*
 * Builds and fills the leave-game summary window. initOutGameObject finds the "UI LeavelGaming"
 * hierarchy and caches its camera and labels in static fields. It attaches GameOutButton to the
 * confirm and extra-time buttons, then initialises the gift panel on every call. initShowDate
 * writes the VIP, experience and timer text, so it must run after that setup. _isopen tells
 * GameOutButton whether the window was opened through openOutGame.
 */
using UnityEngine;

public class GameOutUIManager : MonoBehaviour {

	public static UILabel _maxTime;
	public static UILabel _delayTime;
    public static UILabel _rewardExp;
    public static UILabel _rewardExpHero;
	public static GameObject _cameraGame;
    public static UILabel LVipUp;
	public static bool _isopen;
    
    
	public static void initOutGameObject()
	{
		// _maxTime also serves as the "already set up" flag, so the lookups and AddComponent calls
		// happen only on the first call.
		if(_maxTime == null){
			GameObject _obj = GameObject.Find("UI LeavelGaming");
			GameObject _camera = _obj.transform.FindChild("Camera").gameObject;
			GameObject _anchor = _camera.transform.FindChild("Anchor").gameObject;
			GameObject _panel = _anchor.transform.FindChild("Panel").gameObject;
			_panel.AddComponent<GameOutUIManager>();
			GameObject _value = _panel.transform.FindChild("value").gameObject;
			_cameraGame = _camera;
			_maxTime = _value.transform.FindChild ("lb_maxTime").gameObject.GetComponent<UILabel>();
            LVipUp = _value.transform.FindChild("lb_upVip").gameObject.GetComponent<UILabel>();
			_delayTime = _value.transform.FindChild ("lb_delayTime").gameObject.GetComponent<UILabel>();
			_rewardExp = _value.transform.FindChild ("lb_score").gameObject.GetComponent<UILabel>();
            _rewardExpHero = _value.transform.FindChild("lb_exp").gameObject.GetComponent<UILabel>();

			GameObject _btnReb = _panel.transform.FindChild("ButtonResure").gameObject;
			_btnReb.AddComponent<GameOutButton>();

			GameObject _btnMoreTime = _panel.transform.FindChild("ButtonMoreTime").gameObject;
			_btnMoreTime.AddComponent<GameOutButton>();

			_btnMoreTime.SetActiveRecursively(false);
		}
		LoginGiftManager.initGiftGameObject();
	}
	
	public static void initShowDate(int vipTime,int exp,int exp_hero,int time)
	{
		// Hours come from integer division, so vipTime 5400 shows 1 and 7200 shows 2. Each
		// [FFFFFF]…[-] pair is an NGUI colour tag that turns the enclosed text white.
		_maxTime.text = "[FFFFFF]" + StaticTableData.GetTips(118004) + GameData.VIPLevel + "[-]" + StaticTableData.GetTips(102088) + "[FFFFFF]" + (vipTime / 3600) + "[-]" + StaticTableData.GetTips(102089);
        // Below level 12, this shows the next VIP level's LeaveInterval from the VIP table, again
        // in truncated hours; at 12 or above a fixed tip replaces it.
        if (GameData.VIPLevel < 12)
        {
            LVipUp.text = StaticTableData.GetTips(102099) + "[FFFFFF]" + StaticTableData.GetTips(118004) + (GameData.VIPLevel + 1) + "[-]" + StaticTableData.GetTips(102088) + "[FFFFFF]" + System.Convert.ToInt32(StaticTableData.Get_VIP_ForKey((GameData.VIPLevel + 1).ToString()).Get_StrValue_ForKey("LeaveInterval")) / 3600 + "[-]" + StaticTableData.GetTips(102089);
        }
        else
        {
            LVipUp.text = StaticTableData.GetTips(118010);
        }
        _rewardExpHero.text = exp_hero.ToString();
		_rewardExp.text = exp.ToString();
        RoleCard currentRole = null;
        for (int i = 0; i < HeroTeam.Get().RoleTeam.Length; i++)
        {
            if (HeroTeam.Get().RoleTeam[i] == null)
            {
                continue;
            }
            currentRole = HeroTeam.Get().RoleTeam[i];
        }

        // Builds the timer text from the given time and the current Time.time.
        _delayTime.text = Util.getEngageUpdateTime(time, Time.time);
	}
	
	public static void openOutGame()
	{
			_isopen = true;
	}
}
