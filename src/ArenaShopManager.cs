using UnityEngine;
using System.Collections;

/// <summary>
/// Fills the arena shop row from the parallel arrays of a shop-list reply.
/// </summary>
public class ArenaShopManager : MonoBehaviour {

    private static ArenaShopManager instance;
    public UIAtlas atlEquip;
    public UIAtlas atlSkill;
    public UIAtlas atlItem;
    GameObject ArenaPanel;

	void Awake () {
        instance = this;

        ArenaPanel = gameObject.transform.parent.gameObject;
	}


    public static ArenaShopManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdateData(ArrayList ids, ArrayList price, ArrayList count, ArrayList store, ArrayList num_ls)
    {
        GameObject oriItem = ArenaPanel.transform.Find("ShopItem").gameObject;
        GameObject shopList = ArenaPanel.transform.Find("Shop").gameObject;
        // Hides the shop and its children, then re-enables only the shop root.
        shopList.SetActiveRecursively(false);
        shopList.active = true;

        // The template must be active while it is cloned so the clones start active; it is hidden
        // again at the end.
        oriItem.SetActiveRecursively(true);

        for (int i = 0, iMax = ids.Count; i < iMax; i++)
        {
            GameObject item;
            // A slot is cloned only when no slot with this index exists under this object yet;
            // otherwise the existing slot is reused.
            if (gameObject.transform.FindChild("ShopItem" + i) == null)
            {
                item = (GameObject)Instantiate(oriItem);
                // Clones go under this object, and reused slots are looked up under this object
                // as well.
                item.transform.parent = gameObject.transform;
                item.transform.localScale = oriItem.transform.localScale;
                // Slots are laid out left to right 138 units apart from x = -266, so slot 2 sits
                // at x = 10.
                item.transform.localPosition = new Vector3(-266 + i * 138, 0, 0);
                item.name = "ShopItem" + i;
            }
            else
            {
                item = gameObject.transform.FindChild("ShopItem" + i).gameObject;
            }

            // An id of an unknown stuff type keeps whatever atlas and sprite the slot already had.
            TableData row = null;
            switch (GameData.GetStuffType(ids[i].ToString()))
            {
                case StuffType.Equip: row = StaticTableData.Get_EquipData_ForKey(ids[i].ToString());
                    item.transform.FindChild("ItemSprite").GetComponent <UISprite>().atlas = atlEquip;
                    item.transform.FindChild("ItemSprite").GetComponent<UISprite>().spriteName = StaticTableData.Get_EquipData_ForKey(ids[i].ToString()).Get_StrValue_ForKey("ImageID"); break;
                case StuffType.Skill: row = StaticTableData.Get_SkillData_ForKey(ids[i].ToString());
                    item.transform.FindChild("ItemSprite").GetComponent<UISprite>().atlas = atlSkill;
                     item.transform.FindChild("ItemSprite").GetComponent<UISprite>().spriteName = StaticTableData.Get_SkillData_ForKey(ids[i].ToString()).Get_StrValue_ForKey("ImageID"); break;
                case StuffType.Item: row = StaticTableData.Get_Item_ForKey(ids[i].ToString());
                    item.transform.FindChild("ItemSprite").GetComponent<UISprite>().atlas = atlItem;
                     item.transform.FindChild("ItemSprite").GetComponent<UISprite>().spriteName = StaticTableData.Get_Item_ForKey(ids[i].ToString()).Get_StrValue_ForKey("ImageID"); break;
            }

            item.SetActiveRecursively(true);
            item.transform.FindChild("DiamodNumLabel").GetComponent<UILabel>().text = price[i].ToString();
            // Description and name come from the id's own table; equipment and skill rows have no
            // Explain, so their description is the owned count alone.
            item.transform.FindChild("ItemInfoLabel").GetComponent<UILabel>().text =
                StaticTableData.GetTips(108018) + "[FFFFFF]" + num_ls[i] + "[-]" +  row.Get_StrValue_ForKey("Explain");
            item.transform.FindChild("ItemNameLabel").GetComponent<UILabel>().text =row.Get_StrValue_ForKey("Name");
            item.transform.FindChild("ItemNumLabel").GetComponent<UILabel>().text = count[i].ToString();
            // An ArenaBuyGoods component is added only once per button; reused buttons get their
            // id updated.
            ArenaBuyGoods buyGoods = item.transform.FindChild("BuyButton").gameObject.GetComponent<ArenaBuyGoods>();
            if (buyGoods == null)
                buyGoods = item.transform.FindChild("BuyButton").gameObject.AddComponent<ArenaBuyGoods>();
            buyGoods.id = store[i].ToString();//添加按钮脚本
        }

        oriItem.SetActiveRecursively(false);
    }

    /// <summary>
    /// 打开界面时
    /// </summary>
    public void Open()
    {
        new ArenaShopListMsg().Send();
    }

    /// <summary>
    /// 关闭界面时
    /// </summary>
    public void Close()
    {
        gameObject.SetActiveRecursively(false);
    }

}
