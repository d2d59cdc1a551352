/*
 * Builds and drives a three-tab store screen made of NGUI widgets. initStoreUIObj walks the scene
 * hierarchy under "UI Store" once, caches labels, sprites and panels in static fields and
 * integer-keyed Hashtables, and attaches StoreUIButton components to clickable objects. setTab
 * then chooses a tab by index 0, 1 or 2: updatePageData fills cells from StoreData, and
 * updateButton toggles which tab buttons and views are active. showEquipInfo, showPropInfo and
 * closeShowPage open and close detail popups and share the _isOpenShow flag, while one component
 * instance refreshes the stock timer in Update and floats purchase messages in OnGUI. Nearly all
 * state is static, so initStoreUIObj has to run before the other static methods.
 */
using System;
using System.Collections;
using UnityEngine;



/// <summary>
/// All data lives in static fields shared across the program; the only instance is the one
/// initStoreUIObj adds to the store panel, and it exists so that Update and OnGUI get called.
/// </summary>
public class StoreUIManager : MonoBehaviour
{
    /// <summary>
    /// Keys 0, 1 and 2 hold the StoreEquip, StoreProp and StoreGold tab objects; updateButton casts
    /// each entry back to GameObject, so a missing key gives null and then a
    /// NullReferenceException.
    /// </summary>
    public static Hashtable _buttonManager = new Hashtable();
    /// <summary>
    /// Keys 0 to 2 hold the Clipped0/1/2 content views and keys 3 and 4 hold the two backGround
    /// children; Hashtable.Add throws on a duplicate key, so these entries are only filled on the
    /// first initStoreUIObj call.
    /// </summary>
    public static Hashtable _viewManager = new Hashtable();

    /// <summary>
    /// A non-null value doubles as the "already initialized" marker checked at the top of
    /// initStoreUIObj and in Update.
    /// </summary>
    public static GameObject _cameraStore;
    /// <summary>
    /// Grid parent of the equipment cells; initClipView gives it its UIGrid settings, and
    /// updateButton sets repositionNow on that grid.
    /// </summary>
    public static GameObject _euqipItemManager = null;
    public static GameObject _propItemManager = null;
    public static GameObject _goldItemManager = null;
    /// <summary>
    /// Shown only on tab 0; it also parents the BattleTime and ItemNum labels.
    /// </summary>
    public static GameObject _sButtonUpdate;

    // 装备物体
    public static GameObject _euqipItem;

    // 点券物体
    public static GameObject _goldItem;

    //装备面板上的库存更新时间和剩余采购道具数
    public static bool _isLoad = false;
    /// <summary>
    /// Rewritten every frame by Update while the store camera is active.
    /// </summary>
    public static UILabel _updateTime;
    /// <summary>
    /// Written only through setItemNum, which setTab calls with the bag count for one item id.
    /// </summary>
    private static UILabel _itemNum;
    /// <summary>
    /// Per-instance timestamp that Update moves forward whenever more than five seconds have passed
    /// since the last move.
    /// </summary>
    public float _time;

    /// <summary>
    /// Set at the end of setTab, after the page data and buttons have been refreshed for the new
    /// index.
    /// </summary>
    public static int _curTabIndex = 0;

    // 道具物体
    private static GameObject propView;
    /// <summary>
    /// Template that initPropView clones for each prop cell; it sits directly under the panel and
    /// is kept inactive between calls.
    /// </summary>
    private static GameObject propItem;

    //特价物体
    public static GameObject objSpDouble;

    //百度相关
    public static GameObject baiduStoreObj;
    public static GameObject baiduChageButton;
    public static GameObject baiduNumInput;
    public static GameObject baiduDiamondSprite;

    public static UILabel baiduLabel_0;//购买1个钻石？
    public static UILabel baiduTextLabel;//进度
    public static UILabel Lbaidu_1Num;//6钻石
    public static UILabel Lbaidu_10Num;//36钻石
    public static UILabel Lbaidu_Percent50;//50%赠送
    public static UILabel Lbaidu_WordRMB;//1020人民币
    public static UILabel Lbaidu_Word1;//请确认您的充值金额
    public static UILabel Lbaidu_Word2;//钻石/10元

    /// <summary>
    /// Starts true, so the first setTab or popup calls closeBaiduStore even if showBaiduStore never
    /// ran; closeBaiduStore returns at once when baiduStoreObj was never looked up.
    /// </summary>
    public static bool baiduStoreIsShow = true;

    //装备信息面板
    public static GameObject _propInfoView;
    public static GameObject _equipInfoView;
    /// <summary>
    /// Keys 0 to 17 hold UILabel and keys 18 and 19 hold UISprite, so each reader casts according
    /// to the key it uses.
    /// </summary>
    public static Hashtable _equipInfoViewLables = new Hashtable();
    /// <summary>
    /// Index 0 is an empty string and indexes 1 to 10 are localized tips; these GetTips calls run
    /// while the class is being statically initialized, that is, on the first access to any
    /// StoreUIManager member.
    /// </summary>
    public static string[] _suitName = { "", StaticTableData.GetTips("104009"), StaticTableData.GetTips("104013"), StaticTableData.GetTips("104007"), StaticTableData.GetTips("104008"), StaticTableData.GetTips("104010"), StaticTableData.GetTips("104014"), StaticTableData.GetTips("104011"), StaticTableData.GetTips("104016"), StaticTableData.GetTips("104012"), StaticTableData.GetTips("104015") };
    /// <summary>
    /// Index 0 is empty and indexes 1 to 6 are localized tips; getProfessionName indexes this array
    /// directly, so a profession value outside 0 to 6 throws IndexOutOfRangeException.
    /// </summary>
    public static string[] _professionName = { "", StaticTableData.GetTips("104034"), StaticTableData.GetTips("104035"), StaticTableData.GetTips("104036"), StaticTableData.GetTips("104037"), StaticTableData.GetTips("104038"), StaticTableData.GetTips("104039") };

    // 装备信息
    public static Hashtable _equipPage = new Hashtable();

    // 道具信息
    public static Hashtable _propPage = new Hashtable();

    //点券信息
    public static Hashtable _goldPage = new Hashtable();

    // 道具信息面板
    public static Hashtable _propInfoViewLables = new Hashtable();

    /// <summary>
    /// Sprite names for equipment quality 1 to 5, read by getCurBackId at index quality minus 1.
    /// </summary>
    public static string[] _equipQualityId = { "1100291001", "1100291002", "1100291003", "1100291004", "1100291005" };

    /// <summary>
    /// Starting rectangle of the floating purchase message; OnGUI moves its y upward and resets it
    /// to these values after each pass.
    /// </summary>
    private static Rect mRect = new Rect(400, 320, 300, 300);

    //交易金额
    public static UILabel _gold;
    /// <summary>
    /// Shows the bag's Get_int_Money value, while _gold shows Get_int_Diamond; updateMoeny writes
    /// both.
    /// </summary>
    public static UILabel _bpDoll;

    /// <summary>
    /// _static0/_static1 hold fixed caption groups and _backGround0/_backGround1 the two popup
    /// backgrounds; showEquipInfo picks between them depending on whether the equipment has a suit.
    /// </summary>
    public static GameObject _static0;
    public static GameObject _static1;
    public static GameObject _backGround0;
    public static GameObject _backGround1;

    /// <summary>
    /// Runs on the single instance added to the panel, once per frame.
    /// </summary>
    void Update()
    {
        // Both references are null until initStoreUIObj has run, so nothing happens before
        // initialization.
        if (_updateTime != null && _cameraStore != null)
        {
            if (_cameraStore.active == true)
            {
                if (Time.time - _time > 5)
                {
                    _time = Time.time;
                }

                // The label text is recomputed every frame while the store is visible, not only
                // when the five-second mark passes.
                _updateTime.text = StoreData.getInstance().getCurTime();
            }
        }
    }

    /// <summary>
    /// 初始化商店。
    /// </summary>
    public static void initStoreUIObj()
    {
        // Later calls only show the store again and refresh money; running the lookups again would
        // re-add keys to the static Hashtables, and Add throws on duplicate keys.
        if (_cameraStore != null)
        {
            _cameraStore.active = true;
            updateMoeny();
            return;
        }

        // GameObject.Find only returns active objects, and each chained
        // transform.Find(...).gameObject throws NullReferenceException if a name is missing, so
        // the hierarchy must match these names exactly.
        GameObject storeObj = GameObject.Find("UI Store");
        GameObject cameraStore = storeObj.transform.Find("Camera").gameObject;
        GameObject cameraAnchor = cameraStore.transform.Find("Anchor").gameObject;
        GameObject panel = cameraAnchor.transform.Find("Panel").gameObject;


        // This label under "gold" receives the diamond count from updateMoeny, and the one under
        // "bpMoney" receives the money count.
        _gold = panel.transform.Find("gold").gameObject.transform.Find("Label").gameObject.GetComponent<UILabel>();
        _bpDoll = panel.transform.Find("bpMoney").gameObject.transform.Find("Label").gameObject.GetComponent<UILabel>(); ;
        //装备详情界面
        _equipInfoView = cameraAnchor.transform.Find("EquipInfo").gameObject;
        GameObject imgInfo = _equipInfoView.transform.Find("imgInfo").gameObject;
        //装备底图id
        UISprite bgid = imgInfo.transform.Find("backId").gameObject.GetComponent<UISprite>();

        //装备id
        UISprite equip = imgInfo.transform.Find("equipId").gameObject.GetComponent<UISprite>();

        _backGround0 = _equipInfoView.transform.Find("backGround0").gameObject;
        _backGround1 = _equipInfoView.transform.Find("backGround1").gameObject;

        // Keys 18 and 19 hold the background and equipment sprites; keys 0 to 17 are filled with
        // labels below.
        _equipInfoViewLables.Add(18, bgid);
        _equipInfoViewLables.Add(19, equip);


        //装备详情界面lable
        UILabel[] labs = new UILabel[18];
        // The info node has three value groups (value, value1, value2) plus the fixed caption
        // groups static0 and static1.
        GameObject info = _equipInfoView.transform.Find("info").gameObject;
        GameObject value = info.transform.Find("value").gameObject;
        _static0 = info.transform.Find("static0").gameObject;
        _static1 = info.transform.Find("static1").gameObject;

        //装备名称
        labs[0] = value.transform.Find("name").gameObject.GetComponent<UILabel>();
        //装备等级
        labs[1] = value.transform.Find("level").gameObject.GetComponent<UILabel>();
        //装备起始职业
        labs[2] = value.transform.Find("Profession1").gameObject.GetComponent<UILabel>();
        //装备终止职业
        labs[3] = value.transform.Find("Profession2").gameObject.GetComponent<UILabel>();
        //装备附加生命值
        labs[4] = value.transform.Find("hp").gameObject.GetComponent<UILabel>();
        //装备防御值
        labs[5] = value.transform.Find("fy").gameObject.GetComponent<UILabel>();
        //装备攻击数值
        labs[6] = value.transform.Find("attribNum").gameObject.GetComponent<UILabel>();

        // value1 supplies labels 7 to 12, three name/value pairs of extra attributes.
        GameObject value1 = info.transform.Find("value1").gameObject;

        //装备属性1名
        labs[7] = value1.transform.Find("OE2_Name").gameObject.GetComponent<UILabel>();
        //装备属性1数值
        labs[8] = value1.transform.Find("OE2_v").gameObject.GetComponent<UILabel>();
        //装备属性2名
        labs[9] = value1.transform.Find("OE3_Name").gameObject.GetComponent<UILabel>();
        //装备属性2数值
        labs[10] = value1.transform.Find("OE3_v").gameObject.GetComponent<UILabel>();
        //装备属性3名
        labs[11] = value1.transform.Find("OE4_Name").gameObject.GetComponent<UILabel>();
        //装备属性3数值
        labs[12] = value1.transform.Find("OE4_v").gameObject.GetComponent<UILabel>();
        // value2 supplies labels 13 to 17; showEquipInfo shows or hides labels 7 to 17 together
        // depending on the suit.
        GameObject value2 = info.transform.Find("value2").gameObject;

        //装备套装属性1名
        labs[13] = value2.transform.Find("name1").gameObject.GetComponent<UILabel>();
        //装备套装属性2名
        labs[14] = value2.transform.Find("name2").gameObject.GetComponent<UILabel>();
        //装备套装属性3名
        labs[15] = value2.transform.Find("name3").gameObject.GetComponent<UILabel>();
        //装备套装属性4名
        labs[16] = value2.transform.Find("name4").gameObject.GetComponent<UILabel>();
        //装备名字.套装名字
        labs[17] = value2.transform.Find("title").gameObject.GetComponent<UILabel>();

        // Copies the array into the Hashtable, so that key i holds labs[i].
        for (int i = 0; i < 18; i++)
        {
            _equipInfoViewLables.Add(i, labs[i]);
        }

        // Prop popup with a sprite and two labels, stored under keys 0, 1 and 2 below.
        _propInfoView = cameraAnchor.transform.Find("PropInfo").gameObject;
        //道具名称
        GameObject prop = _propInfoView.transform.Find("prop").gameObject;
        UILabel propDes = prop.transform.Find("Des").gameObject.GetComponent<UILabel>();
        //道具图片
        UISprite propid = prop.transform.Find("imgid").gameObject.GetComponent<UISprite>();
        //道具信息
        UILabel propname = prop.transform.Find("name").gameObject.GetComponent<UILabel>();

        // Key 0 is the "imgid" sprite, key 1 the label found as "name" and key 2 the label found
        // as "Des"; showPropInfo fills them in that order with ImageID, Name and Explain.
        _propInfoViewLables.Add(0, propid);
        _propInfoViewLables.Add(1, propname);
        _propInfoViewLables.Add(2, propDes);

        // Adds the component whose Update and OnGUI drive the timer label and the purchase
        // messages; because repeat calls return early, only one instance is added.
        panel.AddComponent<StoreUIManager>();

        // 添加页卡按钮进行管理

        // 获取装备按钮
        GameObject storeEquip = panel.transform.Find("StoreEquip").gameObject;
        // GameObject0 and GameObject1 go under view keys 3 and 4: tabs 0 and 1 show key 3, and tab
        // 2 shows key 4.
        GameObject backGround = panel.transform.Find("backGround").gameObject;
        GameObject backGround0 = backGround.transform.Find("GameObject0").gameObject;
        GameObject backGround1 = backGround.transform.Find("GameObject1").gameObject;


        _viewManager.Add(3, backGround0);
        _viewManager.Add(4, backGround1);


        // 获取关闭按钮
        _cameraStore = cameraStore;
        // Assigning _cameraStore marks the store as initialized for later calls, even though the
        // rest of the setup below still has to finish in this call.
        _cameraStore.active = true;

        // StoreUIButton is added here to the close button and the equipment tab; the prop and gold
        // tab objects are only registered in _buttonManager.
        GameObject storeClose = panel.transform.Find("ButtonXStore").gameObject;
        storeClose.AddComponent<StoreUIButton>();
        storeEquip.AddComponent<StoreUIButton>();

        // Button keys 0, 1 and 2 match the tab indexes passed to setTab and updateButton.
        _buttonManager.Add(0, storeEquip);

        GameObject storeProp = panel.transform.Find("StoreProp").gameObject;
        _buttonManager.Add(1, storeProp);

        GameObject storeGold = panel.transform.Find("StoreGold").gameObject;

        _buttonManager.Add(2, storeGold);

        // 商品信息按钮
        _sButtonUpdate = panel.transform.Find("SButtonUpdate").gameObject;
        // The refresh button also parents the time and item-count labels looked up next.
        _sButtonUpdate.AddComponent<StoreUIButton>();

        // 时间显示
        _updateTime = _sButtonUpdate.transform.Find("BattleTime").gameObject.GetComponent<UILabel>();
        // setItemNum writes into this label.
        _itemNum = _sButtonUpdate.transform.Find("ItemNum").gameObject.GetComponent<UILabel>();

        // 获取装备物体管理者
        GameObject euqip = panel.transform.Find("Clipped0").gameObject;
        // equipItem is the template that initEquipView clones into this grid and then destroys.
        _euqipItemManager = euqip.transform.Find("UIGrid").gameObject;
        _euqipItem = _euqipItemManager.transform.Find("equipItem").gameObject;

        // 获取道具物体管理者
        propView = panel.transform.Find("Clipped1").gameObject;
        // The prop template lives beside Clipped1, not inside it; initPropView parents its clones
        // to propView.
        propItem = panel.transform.Find("PropItem").gameObject;

        //获取点券的物体管理者
        GameObject gold = panel.transform.Find("Clipped2").gameObject;
        // GoldItem is the template that initGoldView clones into this grid and then destroys.
        _goldItemManager = gold.transform.Find("UIGrid").gameObject;
        _goldItem = _goldItemManager.transform.Find("GoldItem").gameObject;

        //页卡管理
        _viewManager.Add(0, euqip);

        //道具管理
        _viewManager.Add(1, propView);


        //点券管理
        _viewManager.Add(2, gold);

        //------------------------
        //百度
        //------------------------

        if (DataManager.Get().m_nCurLoginType == (int)SDK_TYPE.SDK_BD)
        {
            // Runs only for the SDK_BD login type; for other logins every baidu* field stays null,
            // and closeBaiduStore checks baiduStoreObj for exactly that case.
            baiduStoreObj = panel.transform.Find("BaiduStoreObj").gameObject;
            baiduChageButton = baiduStoreObj.transform.Find("BaiduChageButton").gameObject;
            baiduDiamondSprite = baiduStoreObj.transform.Find("DiamondSprite").gameObject;

            baiduLabel_0 = baiduStoreObj.transform.Find("Label_0").gameObject.GetComponent<UILabel>();
            Lbaidu_1Num = baiduStoreObj.transform.Find("Label_1Num").gameObject.GetComponent<UILabel>();
            Lbaidu_1Num.text = StaticTableData.GetTips("101057");
            Lbaidu_10Num = baiduStoreObj.transform.Find("Label_10Num").gameObject.GetComponent<UILabel>();
            Lbaidu_10Num.text = StaticTableData.GetTips("101058");
            Lbaidu_Percent50 = baiduStoreObj.transform.Find("Label_Percent50").gameObject.GetComponent<UILabel>();
            Lbaidu_Percent50.text = StaticTableData.GetTips("101074");
            Lbaidu_WordRMB = baiduStoreObj.transform.Find("Label_WordRMB").gameObject.GetComponent<UILabel>();
            Lbaidu_WordRMB.text = StaticTableData.GetTips("101059");
            Lbaidu_Word1 = baiduStoreObj.transform.Find("Label_Word1").gameObject.GetComponent<UILabel>();
            Lbaidu_Word1.text = StaticTableData.GetTips("101073");
            Lbaidu_Word2 = baiduStoreObj.transform.Find("Label_Word2").gameObject.GetComponent<UILabel>();
            Lbaidu_Word2.text = StaticTableData.GetTips("101075");


            // The input field and progress label are only looked up here, without text;
            // showBaiduStore and closeBaiduStore toggle them.
            baiduNumInput = baiduStoreObj.transform.Find("BaiduNumInput").gameObject;
            baiduTextLabel = baiduStoreObj.transform.Find("TextLabel").gameObject.GetComponent<UILabel>();

        }

        //### 添加详情界面的监听
        GameObject propItemInfoView = _propInfoView.transform.Find("backGround").gameObject;
        // The back buttons of both popups get StoreUIButton; the equipment popup has an "eback"
        // under both backgrounds because showEquipInfo shows one or the other.
        propItemInfoView.transform.Find("pback").gameObject.AddComponent<StoreUIButton>();

        GameObject equipItemInfoView = _equipInfoView.transform.Find("backGround0").gameObject;
        equipItemInfoView.transform.Find("eback").gameObject.AddComponent<StoreUIButton>();

        GameObject back1 = _equipInfoView.transform.Find("backGround1").gameObject;
        back1.transform.Find("eback").gameObject.AddComponent<StoreUIButton>();
        //### 添加详情界面的监听end

        updateMoeny();
    }

    /// <summary>
    /// 设置可采购道具数。
    /// </summary>
    /// <param name="num"></param>
    public static void setItemNum(int num)
    {
        // Appending an empty string converts the int; _itemNum is null until initStoreUIObj has
        // run.
        _itemNum.text = num + "";
    }

    /// <summary>
    /// 设置装备
    /// </summary>
    /// <param name="num"></param>
    public static void initEquipView(int num)
    {
        // Unity's overloaded == reports a destroyed object as null, so once Destroy has removed
        // the template, later calls skip building; re-adding keys to _equipPage would throw
        // otherwise.
        if (_euqipItem != null)
        {
            // With num = 3 this creates equipItem0 to equipItem2, renames their buttons equipIn0
            // to equipIn2 and stores them under keys 0 to 2, so each name suffix matches its
            // _equipPage key.
            for (int i = 0; i < num; i++)
            {
                GameObject eItem = Instantiate(_euqipItem) as GameObject;
                eItem.transform.parent = _euqipItem.transform.parent;
                eItem.name = "equipItem" + i;
                eItem.transform.localScale = Vector3.one;
                // Every clone gets the same position; the UIGrid set up by initClipView lays them
                // out once repositionNow is set.
                eItem.transform.localPosition = Vector3.right * -12;

                GameObject childButton = eItem.transform.Find("Button").gameObject;
                childButton.AddComponent<StoreUIButton>();
                childButton.name = "equipIn" + i;

                eItem.AddComponent<StoreUIButton>();

                _equipPage.Add(i, eItem);
            }
            // Removing the template keeps it from being laid out as an extra cell beside the
            // clones.
            Destroy(_euqipItem);
            // Type 0 gives a horizontal grid of 125 by 225 cells with at most 5 per line, dragged
            // along x only.
            initClipView(_euqipItemManager, 0, 125, 225, 5, 10, false);
        }
    }

    /// <summary>
    /// The lists are parallel and indexed by i: item_ls.Count sets the cell count, so price_c,
    /// count and num_ls need at least that many entries.
    /// </summary>
    public static void initPropView(ArrayList store_ls, ArrayList item_ls, ArrayList price_c, ArrayList count, ArrayList num_ls)
    {
        // Deactivating every child first hides cells left over from a longer earlier list; the
        // view root is then made active again, and the template is activated so that new clones
        // start active.
        propView.SetActiveRecursively(false);
        propView.active = true;
        propItem.SetActiveRecursively(true);

        int prop_itemCount = item_ls.Count;

        for (int i = 0; i < prop_itemCount; i++)
        {
            GameObject obj;
            // A child at index i exists only when childCount - 1 >= i. With two children, i = 1
            // reuses "PropItem1" and i = 2 clones a new cell; this relies on propView's children
            // being exactly PropItem0, PropItem1 and so on.
            if (propView.transform.childCount - 1 < i)
            {
                obj = Instantiate(propItem) as GameObject;
                obj.transform.parent = propView.transform;
                obj.transform.localScale = propItem.transform.localScale;
                // Cells sit at fixed x positions without a grid: x = -266 + 138 * i, so i = 0
                // gives -266 and i = 3 gives 148.
                obj.transform.localPosition = new Vector3(-266 + i * 138, 0, 0);
                obj.name = "PropItem" + i;

                GameObject childButton = obj.transform.Find("BuyButton").gameObject;
                childButton.AddComponent<StoreUIButton>();
                // Renaming the button to "propIn" + i lets a reused cell find its button again
                // under that name.
                childButton.name = "propIn" + i;
            }
            else
            {
                obj = propView.transform.Find("PropItem" + i).gameObject;

                GameObject childButton = obj.transform.Find("propIn" + i).gameObject;
            }
            // Reactivates the cell that the recursive deactivation at the top of this method
            // turned off.
            obj.SetActiveRecursively(true);

            // 道具金额
            obj.transform.Find("DiamodNumLabel").GetComponent<UILabel>().text = price_c[i].ToString();

            // 道具数量
            obj.transform.Find("ItemNumLabel").GetComponent<UILabel>().text = count[i].ToString();

            // 道具图标

            string item_level = item_ls[i].ToString();

            // The first four characters of the id choose the data table and atlas; an id shorter
            // than four characters throws ArgumentOutOfRangeException, and an id with another
            // prefix leaves the cell's sprite and name as they were.
            if (item_level.Substring(0, 4) == "1104")        // 宝珠
            {
                // 道具底图
                obj.transform.Find("ItemSprite").GetComponent<UISprite>().atlas = ActorUIManager.mPropAtlas;
                // Item-table entries take their sprite from ImageID, and their info text combines
                // a tip, num_ls[i] in white color markup and the Explain field.
                obj.transform.Find("ItemSprite").GetComponent<UISprite>().spriteName = StaticTableData.Get_Item_ForKey(item_level).Get_StrValue_ForKey("ImageID");

                // 道具信息
                obj.transform.Find("ItemInfoLabel").GetComponent<UILabel>().text = StaticTableData.GetTips(108018) + "[FFFFFF]" + num_ls[i] + "[-]" + StaticTableData.Get_Item_ForKey(item_level).Get_StrValue_ForKey("Explain");

                // 道具名称
                obj.transform.Find("ItemNameLabel").GetComponent<UILabel>().text = StaticTableData.Get_Item_ForKey(item_level).Get_StrValue_ForKey("Name");
            }
            else if (item_level.Substring(0, 4) == "1103")   // 技能书
            {
                // 道具底图
                obj.transform.Find("ItemSprite").GetComponent<UISprite>().atlas = ActorUIManager.mSkillAtlas;
                // Skill-table entries use CardID as the sprite name and clear the info text.
                obj.transform.Find("ItemSprite").GetComponent<UISprite>().spriteName = StaticTableData.Get_SkillData_ForKey(item_level).Get_StrValue_ForKey("CardID");

                // 道具信息
                obj.transform.Find("ItemInfoLabel").GetComponent<UILabel>().text = "";

                // 道具名称
                obj.transform.Find("ItemNameLabel").GetComponent<UILabel>().text = StaticTableData.Get_SkillData_ForKey(item_level).Get_StrValue_ForKey("Name");
            }
            else if (item_level.Substring(0, 4) == "1102")   // 武器或装备
            {
                // 道具底图
                obj.transform.Find("ItemSprite").GetComponent<UISprite>().atlas = ActorUIManager.mEquipAtlas;
                // Equipment-table entries use ImageID and Name from the equipment data and clear
                // the info text.
                obj.transform.Find("ItemSprite").GetComponent<UISprite>().spriteName = StaticTableData.Get_EquipData_ForKey(item_level).Get_StrValue_ForKey("ImageID");

                // 道具信息
                obj.transform.Find("ItemInfoLabel").GetComponent<UILabel>().text = "";

                // 道具名称
                obj.transform.Find("ItemNameLabel").GetComponent<UILabel>().text = StaticTableData.Get_EquipData_ForKey(item_level).Get_StrValue_ForKey("Name");
            }


        }
        // The template goes back to inactive once all clones have been made from it.
        propItem.SetActiveRecursively(false);
    }

    /// <summary>
    /// updatePageData calls this every time tab 2 opens with a positive _goldLen; only the first
    /// call builds cells, because afterwards the destroyed template compares equal to null.
    /// </summary>
    public static void initGoldView(int num)
    {
        if (_goldItem != null)
        {
            for (int i = 0; i < num; i++)
            {
                // Clones are named GoldItem0, GoldItem1 and so on, their buttons gold0, gold1 and
                // so on, and they are stored under keys matching the suffix.
                GameObject gItem = Instantiate(_goldItem) as GameObject;
                gItem.transform.parent = _goldItem.transform.parent;
                gItem.name = "GoldItem" + i;
                gItem.transform.localScale = Vector3.one;
                gItem.transform.localPosition = Vector3.right * -12;

                GameObject childButton = gItem.transform.Find("Button").gameObject;
                childButton.AddComponent<StoreUIButton>();
                childButton.name = "gold" + i;

                // Clones start inactive; they become visible when updateButton case 2 activates
                // view 2 recursively, which setTab calls after this method.
                gItem.SetActiveRecursively(false);

                _goldPage.Add(i, gItem);
            }
            Destroy(_goldItem);
            // Horizontal grid of 170 by 380 cells with maxPerLine set to num, so all gold cells
            // fit on a single line.
            initClipView(_goldItemManager, 0, 170, 380, num, 12, false);
        }
    }

    /// <summary>
    /// 初始化。
    /// </summary>
    /// <param name="mObj"></param>
    /// <param name="type"></param>
    /// <param name="cellWidth"></param>
    /// <param name="cellHeight"></param>
    /// <param name="maxPerLine"></param>
    /// <param name="listSize"></param>
    /// <param name="sort"></param>
    public static void initClipView(GameObject mObj, int type, int cellWidth, int cellHeight, int maxPerLine, int listSize, bool sort)
    {
        // The method does nothing when the object already has a UIGrid, so the first call's
        // settings stay in force.
        if (mObj.GetComponent<UIGrid>() != null)
            return;
        mObj.AddComponent<UIGrid>();
        UIGrid temp = mObj.GetComponent<UIGrid>();
        temp.cellWidth = cellWidth;
        temp.cellHeight = cellHeight;
        temp.maxPerLine = maxPerLine;
        // With hideInactive off, inactive cells still take up grid slots.
        temp.hideInactive = false;
        temp.sorted = sort;
        // Asks the UIGrid to lay out its children on its next update.
        temp.repositionNow = true;

        // Type 0 arranges cells horizontally and limits the parent UIDraggablePanel to x; any
        // other value arranges them vertically and limits it to y. The parent must have a
        // UIDraggablePanel, or this throws NullReferenceException.
        if (type == 0)
        {
            temp.arrangement = UIGrid.Arrangement.Horizontal;

            mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.right;
        }

        else
        {
            temp.arrangement = UIGrid.Arrangement.Vertical;

            mObj.transform.parent.gameObject.GetComponent<UIDraggablePanel>().scale = Vector3.up;
        }
    }

    /// <summary>
    /// 设置页卡
    /// </summary>
    /// <param name="index"></param>
    public static void setTab(int index)
    {

        // Any open detail popup is hidden whenever the tab changes.
        _propInfoView.SetActiveRecursively(false);

        _equipInfoView.SetActiveRecursively(false);

        //打开store
        if (baiduStoreIsShow == true)
        {
            // isStoreMsg works as a one-shot skip: when it is set, this call leaves the baidu
            // panel open and clears the flag, so the next tab change closes it.
            if (StoreMsgLogic.isStoreMsg == false)
            {
                closeBaiduStore();

            }
            else
            {
                StoreMsgLogic.isStoreMsg = false;

            }

        }

        //本函数已经可以支持界面多个子界面
        updatePageData(index);
        // updatePageData runs first so that tab 2's gold cells exist before updateButton activates
        // their view and sets repositionNow.
        updateButton(index);
        updateMoeny();
        // The item count shown beside the refresh button comes from the bag entry for id
        // "1104000006".
        setItemNum(Bag.GetBagInstance().getCurPropNum("1104000006"));

        // Recorded last, so during the refresh calls above _curTabIndex still holds the previous
        // tab.
        _curTabIndex = index;
    }

    /// <summary>
    /// Each case sets the active state of the three tab objects and of the views it uses; an index
    /// other than 0, 1 or 2 changes nothing.
    /// </summary>
    public static void updateButton(int index)
    {
        switch (index)
        {
            // 点击装备或道具购买
            case 0:
                ((GameObject)_buttonManager[1]).SetActiveRecursively(true);
                ((GameObject)_buttonManager[0]).SetActiveRecursively(true);
                ((GameObject)_buttonManager[2]).SetActiveRecursively(false);

                ((GameObject)_viewManager[0]).SetActiveRecursively(true);
                ((GameObject)_viewManager[3]).SetActiveRecursively(true);
                ((GameObject)_viewManager[4]).SetActiveRecursively(false);
                // The grid is re-laid out after its view has been reactivated.
                _euqipItemManager.GetComponent<UIGrid>().repositionNow = true;

                // GetComponent returns null when view 0 has no SpringPanel, and the cast and
                // enable would then throw.
                SpringPanel curSpringP = ((GameObject)_viewManager[0]).GetComponent<SpringPanel>();
                ((MonoBehaviour)curSpringP).enabled = true;

                _sButtonUpdate.SetActiveRecursively(true);
                ((GameObject)_viewManager[1]).SetActiveRecursively(false);
                ((GameObject)_viewManager[2]).SetActiveRecursively(false);
                // Tab 0 shows the equipment view with background key 3 and hides the prop and gold
                // views.
                break;

            // 开启目录三 店面	
            case 1:
                ((GameObject)_buttonManager[1]).SetActiveRecursively(true);
                ((GameObject)_buttonManager[0]).SetActiveRecursively(false);
                ((GameObject)_buttonManager[2]).SetActiveRecursively(false);

                // Case 1 leaves view 1 untouched; initPropView is the code that sets propView
                // active.
                _sButtonUpdate.SetActiveRecursively(false);

                ((GameObject)_viewManager[3]).SetActiveRecursively(true);
                ((GameObject)_viewManager[4]).SetActiveRecursively(false);

                ((GameObject)_viewManager[0]).SetActiveRecursively(false);
                ((GameObject)_viewManager[2]).SetActiveRecursively(false);


                break;

            // 开启目录二 蓝钻
            case 2:
                // Tab 2 shows only the gold tab button. Its LblVIP text names the current level,
                // the diamond requirement and the next level while VIPLevel < VIPLevelCount (level
                // 2 of 5 shows 2 and 3); at the cap it shows a fixed tip text instead.
                _sButtonUpdate.SetActiveRecursively(false);

                ((GameObject)_buttonManager[0]).SetActiveRecursively(false);
                ((GameObject)_buttonManager[1]).SetActiveRecursively(false);

                ((GameObject)_buttonManager[2]).SetActiveRecursively(true);

                ((GameObject)_buttonManager[2]).transform.Find("LblVIP").GetComponent<UILabel>().text = GameData.VIPLevel < GameData.VIPLevelCount ?
                    StaticTableData.GetTips("118001") + "[FFFFFF]" + StaticTableData.GetTips("118004") + GameData.VIPLevel + "[-]" +
                    StaticTableData.GetTips("118002") + "[FFFFFF]" + GameData.VIPDiamondRequirement + "[-]" +
                    StaticTableData.GetTips("118003") + "[FFFFFF]" + StaticTableData.GetTips("118004") + (GameData.VIPLevel + 1) + "[-]" :
                    StaticTableData.GetTips("118005") + StaticTableData.GetTips("118004") + StaticTableData.GetTips("118006");

                ((GameObject)_viewManager[4]).SetActiveRecursively(true);

                ((GameObject)_viewManager[3]).SetActiveRecursively(false);

                // For the SDK_BD login, view 4 and the gold list view are switched off again right
                // after being shown; updatePageData also skips filling gold cells for that login.
                if (DataManager.Get().m_nCurLoginType == (int)SDK_TYPE.SDK_BD)
                {
                    ((GameObject)_viewManager[4]).SetActiveRecursively(false);
                    ((GameObject)_viewManager[2]).SetActiveRecursively(false);
                }
                else
                {
                    ((GameObject)_viewManager[4]).SetActiveRecursively(true);
                    ((GameObject)_viewManager[2]).SetActiveRecursively(true);
                    ((GameObject)_viewManager[2]).transform.localPosition = Vector3.zero;
                    // The gold view is moved back to its origin and its grid re-laid out, so that
                    // it opens at the start of the list.
                    _goldItemManager.GetComponent<UIGrid>().repositionNow = true;
                }

                ((GameObject)_viewManager[1]).SetActiveRecursively(false);

                ((GameObject)_viewManager[0]).SetActiveRecursively(false);

                // SpDouble is looked up again each time tab 2 opens and stored in objSpDouble.
                objSpDouble = ((GameObject)_buttonManager[2]).transform.Find("SpDouble").gameObject;

                // When isFirstPay is 0 the marker is hidden and scaled to zero; otherwise it gets
                // an explicit scale, since NGUI widgets take their pixel size from localScale.
                if (StoreMsgLogic.Get().isFirstPay == 0)
                {
                    objSpDouble.active = false;
                    objSpDouble.transform.localScale = new Vector3(0, 0, 0);
                }
                else
                {
                    objSpDouble.active = true;
                    objSpDouble.transform.localScale = new Vector3(77, 216, 0);
                }

                // The VIP panel is initialized each time tab 2 opens.
                VIPUIManager.GetInstance().Init();
                break;

        }
    }

    /// <summary>
    /// Index 0 fills the existing equipment cells, index 1 does nothing here because prop cells are
    /// filled through initPropView, and index 2 builds and fills the gold cells.
    /// </summary>
    public static void updatePageData(int index)
    {
        switch (index)
        {
            case 0:
                // 更新内容
                if (StoreData.getInstance().isEquipListIsNull())
                {
                    // An empty equipment list returns from the whole method without touching any
                    // cell.
                    return;
                }

                // _equipLen must not exceed the number of cells initEquipView created; a missing
                // key gives null and the FindChild call then throws.
                for (int i = 0; i < StoreData.getInstance()._equipLen; i++)
                {
                    ((GameObject)_equipPage[i]).transform.FindChild("price").gameObject.GetComponent<UILabel>().text = StoreData.getInstance()._equipList[i]._price + "";
                    ((GameObject)_equipPage[i]).transform.FindChild("card").gameObject.GetComponent<UISprite>().spriteName = StoreData.getInstance()._equipList[i]._backId + "";
                    ((GameObject)_equipPage[i]).transform.FindChild("equip").gameObject.GetComponent<UISprite>().spriteName = StoreData.getInstance()._equipList[i]._equipId + "";
                    // The icon's scale is set to the inner size of its sprite so that it draws at
                    // native pixel size; for example a 64 by 80 inner rect gives scale (64, 80,
                    // 0).
                    float width = ((GameObject)_equipPage[i]).transform.FindChild("equip").gameObject.GetComponent<UISprite>().sprite.inner.width;
                    float height = ((GameObject)_equipPage[i]).transform.FindChild("equip").gameObject.GetComponent<UISprite>().sprite.inner.height;
                    ((GameObject)_equipPage[i]).transform.FindChild("equip").gameObject.transform.localScale = new Vector3(width, height, 0);



                }

                break;

            case 1:

                break;

            case 2:
                // Gold cells are built and filled only for logins other than SDK_BD.
                if (DataManager.Get().m_nCurLoginType != (int)SDK_TYPE.SDK_BD)
                {
                    if (StoreData.getInstance()._goldLen > 0)
                    {
                        // Builds the cells only on the first call, then writes "X" plus the
                        // amount, the present count and the price into each cell i.
                        initGoldView(StoreData.getInstance()._goldLen);
                        for (int i = 0; i < StoreData.getInstance()._goldLen; i++)
                        {
                            ((GameObject)_goldPage[i]).transform.FindChild("gNum").gameObject.GetComponent<UILabel>().text = "X" + StoreData.getInstance()._goldList[i]._gNum;
                            ((GameObject)_goldPage[i]).transform.FindChild("LPresentNum").gameObject.GetComponent<UILabel>().text = StoreData.getInstance()._goldList[i]._PresentNum.ToString();
                            ((GameObject)_goldPage[i]).transform.FindChild("price").gameObject.GetComponent<UILabel>().text = StoreData.getInstance()._goldList[i]._price.ToString(); ;
                        }
                    }

                    // repositionClipping on view 2's UIDraggablePanel asks the panel to recompute
                    // its clipping for the refreshed cells.
                    _dabelPanle = ((GameObject)_viewManager[2]).GetComponent<UIDraggablePanel>();
                    _dabelPanle.repositionClipping = true;
                }
                break;


        }
    }

    /// <summary>
    /// Fills the equipment popup from the equipment table entry for equipId; every lookup goes
    /// through Get_EquipData_ForKey with the same id.
    /// </summary>
    public static void showEquipInfo(string equipId)
    {
        _propInfoView.SetActiveRecursively(false);
        _equipInfoView.SetActiveRecursively(true);
        UnityEngine.Debug.Log("baiduStoreIsShow2222 = " + baiduStoreIsShow);
        if (baiduStoreIsShow == true)
        {
            closeBaiduStore();
        }

        // After the recursive calls, the root objects' active flags are set once more to the state
        // the popup needs.
        _propInfoView.active = false;
        _equipInfoView.active = true;
        // isShowPageOpen reports this flag, and closeShowPage clears it.
        _isOpenShow = true;

        // Category 1 relabels the value caption with one tip, shows Atk in label 5 and hides the
        // HP label and its caption; any other category uses another tip, shows Def and shows HP.
        int catalog = Convert.ToInt32(StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Category"));

        if (catalog == 1)
        {
            _static0.transform.FindChild("fanyu").GetComponent<UILabel>().text = StaticTableData.GetTips("104009");
            ((UILabel)_equipInfoViewLables[5]).text = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Atk");

            ((UILabel)_equipInfoViewLables[4]).gameObject.active = false;
            _static0.transform.FindChild("HP").gameObject.active = false;
        }
        else
        {
            _static0.transform.FindChild("fanyu").GetComponent<UILabel>().text = StaticTableData.GetTips("104013");
            ((UILabel)_equipInfoViewLables[5]).text = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Def");

            ((UILabel)_equipInfoViewLables[4]).gameObject.active = true;
            _static0.transform.FindChild("HP").gameObject.active = true;
            ((UILabel)_equipInfoViewLables[4]).text = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("HP");
        }

        ((UILabel)_equipInfoViewLables[0]).text = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Name");//name
        ((UILabel)_equipInfoViewLables[1]).text = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Level");//level

        // Both profession values index _professionName through getProfessionName and must
        // therefore be 0 to 6.
        int firstProfession = Convert.ToInt32(StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Profession"));
        int lastProfession = Convert.ToInt32(StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Profession2"));

        ((UILabel)_equipInfoViewLables[2]).text = getProfessionName(firstProfession);//profession1
        ((UILabel)_equipInfoViewLables[3]).text = getProfessionName(lastProfession);//profession2
        ((UILabel)_equipInfoViewLables[6]).text = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("AttAmount") + StaticTableData.GetTips("105022");//attribNum
        // A SuitID of "0" means the entry has no suit: the popup moves down to y -140, uses
        // backGround1 and hides labels 7 to 17. Any other SuitID places it at y 22 with
        // backGround0 and shows those labels.
        string suitId = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("SuitID");

        if (!suitId.Equals("0"))
        {
            // The suit layout turns on labels 7 to 17 together with both caption groups.
            _equipInfoView.transform.localPosition = new Vector3(-6, 22, -200);

            for (int i = 7; i < 18; i++)
            {
                ((UILabel)_equipInfoViewLables[i]).gameObject.SetActiveRecursively(true);
            }

            _backGround0.SetActiveRecursively(true);
            _backGround1.SetActiveRecursively(false);
            _static0.SetActiveRecursively(true);
            _static1.SetActiveRecursively(true);
        }
        else
        {
            // Without a suit, only static0 stays with its earlier state; static1 and labels 7 to
            // 17 are hidden.
            _equipInfoView.transform.localPosition = new Vector3(-6, -140, -200);
            _backGround0.SetActiveRecursively(false);
            _backGround1.SetActiveRecursively(true);
            _static1.SetActiveRecursively(false);
            for (int i = 7; i < 18; i++)
            {
                ((UILabel)_equipInfoViewLables[i]).gameObject.SetActiveRecursively(false);
            }
        }
        ((UISprite)_equipInfoViewLables[18]).spriteName = getCurBackId(equipId);//bgid

        //装备id
        ((UISprite)_equipInfoViewLables[19]).spriteName = StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("ImageID");
        // Scaled to the sprite's inner size, as is done for the store cells in updatePageData.
        float width = ((UISprite)_equipInfoViewLables[19]).sprite.inner.width;
        float height = ((UISprite)_equipInfoViewLables[19]).sprite.inner.height;
        ((UISprite)_equipInfoViewLables[19]).gameObject.transform.localScale = new Vector3(width, height, 0);
    }

    /// <summary>
    /// Opens the prop popup at a fixed position and fills its three entries from the item table.
    /// </summary>
    public static void showPropInfo(string propId)
    {
        _propInfoView.SetActiveRecursively(true);
        _equipInfoView.SetActiveRecursively(false);

        _propInfoView.active = true;
        _equipInfoView.active = false;
        _isOpenShow = true;
        UnityEngine.Debug.Log("baiduStoreIsShow111 = " + baiduStoreIsShow);
        if (baiduStoreIsShow == true)
        {
            closeBaiduStore();
        }

        // z = -200, the same depth as the equipment popup, places it in front of the store
        // content.
        _propInfoView.transform.localPosition = new Vector3(0, 55, -200);

        ((UISprite)_propInfoViewLables[0]).spriteName = StaticTableData.Get_Item_ForKey(propId).Get_StrValue_ForKey("ImageID");

        ((UILabel)_propInfoViewLables[1]).text = StaticTableData.Get_Item_ForKey(propId).Get_StrValue_ForKey("Name");
        ((UILabel)_propInfoViewLables[2]).text = StaticTableData.Get_Item_ForKey(propId).Get_StrValue_ForKey("Explain");
    }

    /////////////////////////百度
    public static void showBaiduStore()
    {
        UnityEngine.Debug.Log("showBaiduStore");
        UnityEngine.Debug.Log("baiduStoreObj == " + baiduStoreObj);

        {
            // Turns the baidu panel and its parts on and marks it shown, so that the next setTab
            // or popup will close it; the fields it uses are only set up for the SDK_BD login.
            baiduStoreObj.SetActiveRecursively(true);
            baiduStoreIsShow = true;
            baiduStoreObj.active = true;
            baiduTextLabel.gameObject.active = true;
            baiduChageButton.SetActiveRecursively(true);
            baiduNumInput.SetActiveRecursively(true);
            baiduLabel_0.gameObject.active = true;
            baiduDiamondSprite.SetActiveRecursively(true);
        }
    }
    public static void closeBaiduStore()
    {
        UnityEngine.Debug.Log("closeBaiduStore");
        // baiduStoreObj stays null for other logins, so the method then only logs.
        if (baiduStoreObj == null) return;

        {
            // The panel is hidden and its parts deactivated one by one, and the flag is cleared,
            // so later tab changes skip closing it again.
            baiduStoreObj.SetActiveRecursively(false);
            baiduStoreIsShow = false;
            baiduStoreObj.active = false;
            baiduTextLabel.gameObject.SetActiveRecursively(false);
            baiduChageButton.SetActiveRecursively(false);
            baiduNumInput.SetActiveRecursively(false);
            baiduLabel_0.gameObject.SetActiveRecursively(false);
            baiduDiamondSprite.SetActiveRecursively(false);
        }
    }


    /// <summary>
    /// True from showEquipInfo or showPropInfo until closeShowPage.
    /// </summary>
    public static bool isShowPageOpen()
    {
        return _isOpenShow;
    }

    /// <summary>
    /// Hides both popups and clears _isOpenShow.
    /// </summary>
    public static void closeShowPage()
    {
        _propInfoView.SetActiveRecursively(false);
        _equipInfoView.SetActiveRecursively(false);

        _propInfoView.active = false;
        _equipInfoView.active = false;
        _isOpenShow = false;
    }

    /// <summary>
    /// Quality 1 to 5 maps to _equipQualityId index 0 to 4, so Quality "3" returns
    /// _equipQualityId[2]; a value of 0 or above 5 throws IndexOutOfRangeException.
    /// </summary>
    public static string getCurBackId(string equipId)
    {
        int quality = Convert.ToInt32(StaticTableData.Get_EquipData_ForKey(equipId).Get_StrValue_ForKey("Quality"));
        return _equipQualityId[quality - 1];
    }

    /// <summary>
    /// No bounds check is made here; the caller's index must be 0 to 6.
    /// </summary>
    public static string getProfessionName(int index)
    {
        return _professionName[index];
    }

    /// <summary>
    /// _gold is null until initialization, so calls before that do nothing; both labels are written
    /// together from the bag.
    /// </summary>
    public static void updateMoeny()
    {
        if (null != _gold)
        {
            _gold.text = Bag.GetBagInstance().Get_int_Diamond().ToString();
            _bpDoll.text = Bag.GetBagInstance().Get_int_Money().ToString();
        }
    }

    /// <summary>
    /// Set in updatePageData case 2 to view 2's UIDraggablePanel.
    /// </summary>
    private static UIDraggablePanel _dabelPanle;

    private static bool _isOpenShow = false;

    /// <summary>
    /// Set by successBuy and failBuy, and cleared by OnGUI once mTick drops to zero.
    /// </summary>
    private static bool mStartAni = false;
    private static bool mStartFailAni = false;

    /// <summary>
    /// Counts the queued rises of the floating message; successBuy and failBuy share this one
    /// counter and the one mRect.
    /// </summary>
    public static int mTick = 0;

    /// <summary>
    /// OnGUI can be called more than once per frame, and each call moves the rectangle and draws
    /// the label again.
    /// </summary>
    void OnGUI()
    {
        if (mStartAni)
        {
            // The label rises about 100 pixels per second; going from y 320 to below 150 takes
            // about 1.7 seconds.
            mRect.y -= 100 * Time.deltaTime;
            GUIStyle mBtnStyle2 = new GUIStyle();
            mBtnStyle2.normal.textColor = Color.green;
            mBtnStyle2.fontSize = 30;
            mBtnStyle2.fontStyle = FontStyle.Bold;
            GUI.skin.label.fontSize = 30;
            GUI.Label(mRect, StaticTableData.GetTips("105023"), mBtnStyle2);
            // Each time the label passes y 150, one tick is used up and the rectangle restarts
            // from y 320; two successBuy calls give mTick 2 and two rises.
            if (mRect.y < 150)
            {
                mTick--;
                mRect = new Rect(400, 320, 300, 300);
                // When both flags are set, both branches move the same rectangle and take from the
                // same counter.
                if (0 >= mTick)
                {
                    mStartAni = false;
                }
            }
        }

        // Same animation as the success message, with another tip text.
        if (mStartFailAni)
        {
            mRect.y -= 100 * Time.deltaTime;
            GUIStyle mBtnStyle2 = new GUIStyle();
            mBtnStyle2.normal.textColor = Color.green;
            mBtnStyle2.fontSize = 30;
            mBtnStyle2.fontStyle = FontStyle.Bold;
            GUI.skin.label.fontSize = 30;
            GUI.Label(mRect, StaticTableData.GetTips("108019"), mBtnStyle2);
            if (mRect.y < 150)
            {
                mTick--;
                mRect = new Rect(400, 320, 300, 300);
                if (0 >= mTick)
                {
                    mStartFailAni = false;
                }
            }
        }
    }

    /// <summary>
    /// Every call queues one more rise of the success message.
    /// </summary>
    public static void successBuy()
    {
        mStartAni = true;
        mTick++;
    }

    /// <summary>
    /// Every call queues one more rise of the failure message.
    /// </summary>
    public static void failBuy()
    {
        mStartFailAni = true;
        mTick++;
    }

    /// <summary>
    /// Stops both messages at once, clears the counter and puts the rectangle back at its starting
    /// position.
    /// </summary>
    public static void resetData()
    {
        mStartFailAni = false;
        mStartAni = false;
        mTick = 0;
        mRect = new Rect(400, 320, 300, 300);
    }
}
