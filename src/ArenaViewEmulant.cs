/*
 * Shows another player's arena team in the existing role-info screen and puts its widgets into a
 * read-only state. initArenaViewEmulant looks up the panel's child objects by path, stores them in
 * the fields and disables their colliders. showArenaViewEmulant fills the heads, stats, equipment
 * and skill slots from an array of RoleCard objects. closeArenaViewEmulant restores the scales and
 * colliders and clears the logic's isArenaViewEmulant flag. Init must run before show and close,
 * because they read the fields it fills; after a successful reply, ArenaViewEmulantLogic calls
 * init and then show with role index 0.
 */
using UnityEngine;

public class ArenaViewEmulant : MonoBehaviour
{
    /// <summary>
    /// Set by the constructor, so it points at the most recently constructed component; Get returns
    /// it and gives null before any instance exists.
    /// </summary>
    public static ArenaViewEmulant instance;
    private GameObject objArenaViewEmulantCamera;
    private GameObject objArenaViewEmulantPanel;
    private GameObject objBtnTitleList;
    private GameObject objChange1, objChange2;
    private GameObject objExpCurrent,objExpMax;
    private GameObject objRoleCard;
    private GameObject objAtkValue, objDefValue, objHpValue, objSpeedValue;
    private GameObject objLevel, objWholeValue;
    /// <summary>
    /// There are three head slots, five equipment slots and four skill slots; init and close loop
    /// over exactly these counts, so the scene must provide matching children.
    /// </summary>
    private GameObject[] objHead = new GameObject[3];
    private GameObject[] objFace = new GameObject[3];
    private GameObject[] objQu = new GameObject[3];
    private GameObject[] objHeadSelect = new GameObject[3];
    private GameObject[] objEquipsSlot = new GameObject[5];
    private GameObject[] objEquipsCard = new GameObject[5];
    private GameObject[] objEquipsName = new GameObject[5];
    private GameObject[] objEquipsLv = new GameObject[5];
    private GameObject[] objEquipsSelect = new GameObject[5];
    private GameObject[] objEquipsAnima = new GameObject[5];
    private GameObject[] objEquipLv = new GameObject[5];
    private GameObject[] objSkillsSlot = new GameObject[4];
    private GameObject[] objSkillsCard = new GameObject[4];
    private GameObject[] objSkillsName = new GameObject[4];
    private GameObject[] objSkillsLv = new GameObject[4];
    private GameObject[] objSkillsLock = new GameObject[4];
    private GameObject[] objSkillsSelect = new GameObject[4];
    private GameObject[] objSkillLv = new GameObject[4];

    public ArenaViewEmulant()
    {
        instance = this;
    }
    public static ArenaViewEmulant Get()
    {
        return instance;
    }
 
    /// <summary>
    /// 查找控件
    /// </summary>
    public void initArenaViewEmulant()
    {
        // Every lookup below ends in .gameObject on a Find or FindChild result, so a missing
        // object or path throws a NullReferenceException at that step and leaves the later fields
        // unset.
        GameObject nArenaViewEmulant = GameObject.Find("UI ROLE INFO");
        //ui root
        objArenaViewEmulantCamera = nArenaViewEmulant.gameObject.transform.FindChild("Camera").gameObject;
        //camera 
        objArenaViewEmulantPanel  = nArenaViewEmulant.gameObject.transform.FindChild("Camera/Anchor/Panel").gameObject;
        //panel
        GameObject objRoleManager = objArenaViewEmulantPanel.gameObject.transform.FindChild("RoleManager").gameObject;
        objBtnTitleList = objArenaViewEmulantPanel.gameObject.transform.FindChild("BackGround/btnTitleList").gameObject;

        objRoleCard = objRoleManager.gameObject.transform.FindChild("ArmyActor/actorId").gameObject;
        // The collider is disabled so the displayed card does not react to clicks while another
        // team is shown; closeArenaViewEmulant turns it back on.
        objRoleCard.GetComponent<Collider>().enabled = false;

        GameObject objActorInfoshow = objRoleManager.gameObject.transform.FindChild("BaseShow").gameObject;
        GameObject objFromationShow = objActorInfoshow.gameObject.transform.FindChild("army").gameObject;
        // Uses the children head1 to head3; each head's face child is named by its 1-based number,
        // e.g. head2 holds a child named 2.
        for (int i = 0; i < 3; i++)
        {   
            objHead[i] = objFromationShow.gameObject.transform.FindChild("head" + (i + 1)).gameObject;
            objFace[i] = objHead[i].gameObject.transform.FindChild((i + 1).ToString()).gameObject;
            objQu[i] = objHead[i].gameObject.transform.FindChild("qu").gameObject;
            objHeadSelect[i] = objHead[i].gameObject.transform.FindChild("select").gameObject;
        }
        objChange1  = objFromationShow.gameObject.transform.FindChild("Change1").gameObject;
        objChange2  = objFromationShow.gameObject.transform.FindChild("Change2").gameObject;
        objExpCurrent = objActorInfoshow.gameObject.transform.FindChild("Exp/value1").gameObject;
        objExpMax = objActorInfoshow.gameObject.transform.FindChild("Exp/value2").gameObject;
        objAtkValue = objActorInfoshow.gameObject.transform.FindChild("Atk/value").gameObject;
        objDefValue = objActorInfoshow.gameObject.transform.FindChild("Def/value").gameObject;
        objHpValue = objActorInfoshow.gameObject.transform.FindChild("Hp/value").gameObject;
        objSpeedValue = objActorInfoshow.gameObject.transform.FindChild("Speed/value").gameObject;
        objLevel = objActorInfoshow.gameObject.transform.FindChild("Level/value1").gameObject;
        objWholeValue = objActorInfoshow.gameObject.transform.FindChild("Level/value2").gameObject;

        GameObject objEquipsShow = objRoleManager.gameObject.transform.FindChild("EquipsShow").gameObject;
        for (int i = 0; i < 5; i++)
        {
            objEquipsSlot[i] = objEquipsShow.gameObject.transform.FindChild("EquipSlot"+(i+1)).gameObject;
            // The Anima child is looked up by a fixed numeric name; showArenaViewEmulant switches
            // it on only for Yellow-quality equipment.
            objEquipsAnima[i] = objEquipsSlot[i].gameObject.transform.FindChild("1400100078").gameObject;
            objEquipsSelect[i] = objEquipsSlot[i].gameObject.transform.FindChild("select").gameObject;
            objEquipsCard[i] = objEquipsSlot[i].gameObject.transform.FindChild("eBack").gameObject;
            objEquipsName[i] = objEquipsSlot[i].gameObject.transform.FindChild("eName").gameObject;
            objEquipLv[i] = objEquipsSlot[i].gameObject.transform.FindChild("equipLv").gameObject;
            // The level label sits inside the equipLv container; show toggles the container and
            // writes the label.
            objEquipsLv[i] = objEquipLv[i].gameObject.transform.FindChild("LEquipLv").gameObject;
            // Like the card, each equipment slot and each skill slot below loses its collider
            // until close.
            objEquipsSlot[i].GetComponent<Collider>().enabled = false;
        }

        GameObject objSkillsShow = objRoleManager.gameObject.transform.FindChild("SkillsShow").gameObject;
        for (int i = 0; i < 4; i++)
        {
            objSkillsSlot[i] = objSkillsShow.gameObject.transform.FindChild("SkillSlot"+(i+1)).gameObject;
            objSkillsSelect[i] = objSkillsSlot[i].gameObject.transform.FindChild("select").gameObject;
            objSkillsLock[i] = objSkillsSlot[i].gameObject.transform.FindChild("lock").gameObject;
            objSkillsCard[i] = objSkillsSlot[i].gameObject.transform.FindChild("skill").gameObject;
            objSkillLv[i] = objSkillsSlot[i].gameObject.transform.FindChild("skillLv").gameObject;
            objSkillsLv[i] = objSkillLv[i].gameObject.transform.FindChild("LSkillLv").gameObject;
            objSkillsName[i] = objSkillsSlot[i].gameObject.transform.FindChild("sName").gameObject;

            objSkillsSlot[i].GetComponent<Collider>().enabled = false;
        }
    }

    /// <summary>
    /// 显示数据
    /// </summary>
    public void showArenaViewEmulant(RoleCard[] roleCard,int curRole)
    {
        // Opens the PlayerEquip UI through GameManager; the rest of the method then overwrites
        // that screen's widgets with the viewed team.
        GameManager.OpenUI(UiType.PlayerEquip);
        // The title-list button and both Change objects are hidden by scaling to zero instead of
        // deactivating, and closeArenaViewEmulant restores them to one and (35, 35, 0). Both
        // experience labels get a dash instead of numbers.
        if (objBtnTitleList != null)
        {
            objBtnTitleList.transform.localScale = Vector3.zero;
        }
        if (objChange1 != null)
        {
            objChange1.transform.localScale = Vector3.zero;
        }
        if (objChange2 != null)
        {
            objChange2.transform.localScale = Vector3.zero;
        }
        if (objExpCurrent != null)
        {
            objExpCurrent.GetComponent<UILabel>().text = "-";
        }
        if (objExpMax != null)
        {
            objExpMax.GetComponent<UILabel>().text = "-";
        }
        // ArenaViewEmulantSelectRole must be 0, 1 or 2 to index the three head selectors, and
        // exactly one selector is left active; ArenaViewEmulantBtn resets it to 0 before each
        // request.
        if (objHeadSelect[ArenaViewEmulantLogic.Get().ArenaViewEmulantSelectRole] != null)
        {
            for (int i = 0; i < 3; i++)
            {
                objHeadSelect[i].active = false;
            }
            objHeadSelect[ArenaViewEmulantLogic.Get().ArenaViewEmulantSelectRole].active = true;
        }
        // roleCard should have at most three entries, one per head. A null entry shows the qu
        // child, hides the face and disables the head's collider; a filled entry sets the face
        // sprite from the card's head ID and makes the head clickable.
        for (int i = 0; i < roleCard.Length;i++)
        {
            if(roleCard[i] != null)
            {
                if (objFace[i] != null)
                {
                    objFace[i].active = true;
                    objFace[i].GetComponent<UISprite>().spriteName = roleCard[i].Get_string_HeadID();
                }
                objQu[i].active = false;
                objHead[i].GetComponent<Collider>().enabled = true;
            }
            else
            {
                objQu[i].active = true;
                objHead[i].GetComponent<Collider>().enabled = false;
                objFace[i].active = false;
            }
        }
        if (objRoleCard != null)
        {  
            // Everything from here reads roleCard[curRole], so curRole must index a non-null card.
            // The portrait is set by replacing the main texture of the card sprite's atlas
            // material with the texture ResData returns for the card's HID.
            objRoleCard.GetComponent<UISprite>().atlas.spriteMaterial.mainTexture = ResData.GetTex(roleCard[curRole].Get_string_HID());
        }
        if (objLevel != null)
        {
            UILabel uiLevel = objLevel.GetComponent<UILabel>();
            int level = roleCard[curRole].Get_int_Level();
            uiLevel.text = level.ToString();
        }
        if (objWholeValue != null)
        {
            UILabel uiWholeValue = objWholeValue.GetComponent<UILabel>();
            int value = roleCard[curRole].Get_int_Value();
            uiWholeValue.text = value.ToString();
        }
        if (objHpValue != null)
        {
            UILabel uiHpValue = objHpValue.GetComponent<UILabel>();
            int hp = roleCard[curRole].Get_int_SumMaxHp();
            uiHpValue.text = hp.ToString();
        }
        if (objAtkValue != null)
        {
            UILabel uiAtkValue = objAtkValue.GetComponent<UILabel>();
            int atk = roleCard[curRole].Get_int_SumAtk();
            uiAtkValue.text = atk.ToString();
        }
        if (objDefValue != null)
        {
            UILabel uiDefValue = objDefValue.GetComponent<UILabel>();
            int def = roleCard[curRole].Get_int_SumDef();
            uiDefValue.text = def.ToString();
        }
        if (objSpeedValue != null)
        {
            UILabel uiSpeedValue = objSpeedValue.GetComponent<UILabel>();
            int speed = roleCard[curRole].Get_int_SumSpeed();
            uiSpeedValue.text = speed.ToString();
        }

        // The length of the equipment list bounds the loop and must not exceed the five slots
        // found in init.
        EquipCard[] eCards = roleCard[curRole].Get_EquipCardS_EquipList();
        string eName = null;
        for (int i = 0;i < roleCard[curRole].Get_EquipCardS_EquipList().Length;i++)
        {
            // eName is the placeholder text for an empty slot, taken from the StaticTableData tips
            // by slot index 0 to 4; it is used only in the else branch below.
            switch (i)
            {
                case 0:
                    eName = StaticTableData.GetTips(104045.ToString());
                    break;
                case 1:
                    eName = StaticTableData.GetTips(104046.ToString());
                    break;
                case 2:
                    eName = StaticTableData.GetTips(104020.ToString());
                    break;
                case 3:
                    eName = StaticTableData.GetTips(104021.ToString());
                    break;
                case 4:
                    eName = StaticTableData.GetTips(104022.ToString());
                    break;
            }
            // A filled slot shows the card sprite from the equipment HID, the level container with
            // its label, and the equipment name.
            if(eCards[i] != null)
            {
                objEquipsCard[i].active = true;
                objEquipLv[i].SetActiveRecursively(true);
                
                objEquipsCard[i].GetComponent<UISprite>().spriteName = eCards[i].Get_string_HID();
                UILabel uiEquipLv = objEquipsLv[i].GetComponent<UILabel>();
                int eLv = eCards[i].Get_int_Level();
                uiEquipLv.text = eLv.ToString();
                objEquipsName[i].GetComponent<UILabel>().text = eCards[i].Get_string_Name();
                if (eCards[i].Get_enum_Quality() == ENUM_Quality.Yellow)
                {
                    objEquipsAnima[i].SetActiveRecursively(true);
                }
                else
                {
                    objEquipsAnima[i].SetActiveRecursively(false);
                }
            }
            else
            {
                // An empty slot hides the card and the level container and writes the placeholder
                // chosen above; e.g. slot 2 shows tip 104020.
                objEquipsCard[i].active = false;
                objEquipLv[i].SetActiveRecursively(false);
                objEquipsName[i].GetComponent<UILabel>().text = eName;
            }
        }
        // Skills follow the same pattern over up to four slots. An empty skill slot hides its card
        // and level container and shows tip 104050 as its name.
        Skill[] s = roleCard[curRole].Get_SkillList();
        for(int i = 0;i < roleCard[curRole].Get_SkillList().Length;i++)
        {
            if(s[i] != null)
            {
                objSkillsCard[i].active = true;
                objSkillLv[i].SetActiveRecursively(true);
                objSkillsCard[i].GetComponent<UISprite>().spriteName = s[i].ImageId;
                objSkillsName[i].GetComponent<UILabel>().text = s[i].Name;
                objSkillsLv[i].GetComponent<UILabel>().text = s[i].Level.ToString();
            }
            else
            {
                objSkillsCard[i].active = false;
                objSkillLv[i].SetActiveRecursively(false);
                objSkillsName[i].GetComponent<UILabel>().text = StaticTableData.GetTips("104050");
            }
        }
    }

    /// <summary>
    /// Undoes the read-only state set by init and show. It re-enables the card, head, equipment and
    /// skill colliders, restores the Change objects to scale (35, 35, 0) and the title button to
    /// one, then clears the logic flag. It uses the head and slot arrays without null checks, so
    /// init must have run first.
    /// </summary>
    public void closeArenaViewEmulant()
    {
        if (objRoleCard != null)
        {
            objRoleCard.GetComponent<Collider>().enabled = true;
        }
        if (objChange1 != null)
        {
            objChange1.transform.localScale = new Vector3(35, 35, 0);
        }
        if (objChange2 != null)
        {
            objChange2.transform.localScale = new Vector3(35, 35, 0);
        }
        for (int i = 0; i < 3; i++)
        {
            objHead[i].GetComponent<Collider>().enabled = true;
        }
        for (int i = 0; i < 5; i++)
        {
            objEquipsSlot[i].GetComponent<Collider>().enabled = true;
        }
        for (int i = 0; i < 4; i++)
        {
            objSkillsSlot[i].GetComponent<Collider>().enabled = true;
        }
        if (objBtnTitleList != null)
        {
            objBtnTitleList.transform.localScale = Vector3.one;
        }
        ArenaViewEmulantLogic.Get().isArenaViewEmulant = false;
    }

   

    // Use this for initialization
    void Awake()
    {

    }
    /// <summary>
    /// Awake, Start and Update do nothing; all setup happens in initArenaViewEmulant when a reply
    /// arrives.
    /// </summary>
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
