/*
 * Builds the diamond shop's item row from one template object and shows or hides an item
 * description panel. Start caches the widgets and sets the static instance, so Get returns null
 * until Start has run. Init fills one ShopItem clone per id, reading the parallel lists by index;
 * showPropInfo and closeShowPage toggle the PropInfo panel, which DiamondShopPropBtn can also
 * hide.
 */
using System;
using System.Collections;
using UnityEngine;
public class DiamondShopUI : MonoBehaviour
{
    private static DiamondShopUI instance;
    private GameObject ShopItem;
    public GameObject objPropDescrib;
    private UILabel lDescrib, lPropName;
    private UISprite sprProp;
    private GameObject uiPanel;


    void Start()
    {
        GameObject uiDiamondShopUI = GameObject.Find("DiamondShopUI");
        GameObject DiamondShopRoleList = uiDiamondShopUI.transform.FindChild("DiamondShopCamera/DiamondShopAnchor/DiamondShopPanel/DiamondShopRoleList").gameObject;
        uiPanel = DiamondShopRoleList.transform.FindChild("UIPanel (Clipped View)").gameObject;
        //-----------------------------------------------------------------
        objPropDescrib = DiamondShopRoleList.transform.FindChild("PropInfo").gameObject;
        GameObject objProp = objPropDescrib.transform.FindChild("prop").gameObject;
        lDescrib = objProp.transform.FindChild("Des").GetComponent<UILabel>();
        lPropName = objProp.transform.FindChild("name").GetComponent<UILabel>();
        sprProp = objProp.transform.FindChild("imgid").GetComponent<UISprite>();
        ShopItem = uiPanel.transform.FindChild("ShopItem").gameObject;
        instance = this;
    }
    public static DiamondShopUI Get()
    {
        return instance;
    }

    /// <summary>
    /// ids, price, count, store and num_ls are parallel lists, and each must have at least
    /// ids.Count entries. The parent is deactivated recursively so items left over from a longer
    /// earlier list stay hidden, then the parent and the template are reactivated so clones start
    /// active.
    /// </summary>
    public void Init(ArrayList ids, ArrayList price, ArrayList count, ArrayList store, ArrayList num_ls)
    {
        ShopItem.transform.parent.gameObject.SetActiveRecursively(false);
        ShopItem.transform.parent.gameObject.active = true;
        ShopItem.SetActiveRecursively(true);
        for (int i = 0, lenth = ids.Count; i < lenth; i++)
        {
            GameObject tmpItem;
            BtnDiamondShopGoods btn;
            // Existing children are reused by the name "ShopItem" + i, and a new clone is made
            // only when the parent has fewer than i + 2 children. New clones sit 138 units apart
            // starting at x = -266, e.g. item 2 at x = 10.
            if (ShopItem.transform.parent.childCount - 2 < i)
            {
                tmpItem = (GameObject)UnityEngine.Object.Instantiate(ShopItem);
                tmpItem.name = "ShopItem" + i;
                tmpItem.transform.parent = uiPanel.transform;
                tmpItem.transform.localScale = ShopItem.transform.localScale;
                tmpItem.transform.localPosition = new Vector3(-266 + i * 138, 0, 0);
                btn = tmpItem.transform.FindChild("BuyButton").gameObject.AddComponent<BtnDiamondShopGoods>();
            }
            else
            {
                tmpItem = ShopItem.transform.parent.FindChild("ShopItem" + i).gameObject;
                btn = tmpItem.transform.FindChild("BuyButton").gameObject.GetComponent<BtnDiamondShopGoods>();
            }
            tmpItem.SetActiveRecursively(true);

            //显示物品图片
            tmpItem.transform.FindChild("ItemSprite").GetComponent<UISprite>().spriteName = StaticTableData.Get_Item_ForKey(ids[i].ToString()).Get_StrValue_ForKey("ImageID");
            //显示钻石价格
            tmpItem.transform.FindChild("DiamodNumLabel").GetComponent<UILabel>().text = price[i].ToString();
            //显示物品说明
            tmpItem.transform.FindChild("ItemInfoLabel").GetComponent<UILabel>().text = StaticTableData.Get_Item_ForKey(ids[i].ToString()).Get_StrValue_ForKey("Explain");
            //显示物品名称
            tmpItem.transform.FindChild("ItemNameLabel").GetComponent<UILabel>().text = StaticTableData.Get_Item_ForKey(ids[i].ToString()).Get_StrValue_ForKey("Name");
            //显示物品数量
            tmpItem.transform.FindChild("ItemNumLabel").GetComponent<UILabel>().text = count[i].ToString();
            //显示已有物品数量
            tmpItem.transform.FindChild("ItemHaveNumLabel").GetComponent<UILabel>().text = StaticTableData.GetTips(108018) + "[FFFFFF]" + num_ls[i].ToString() + "[-]";
            // The buy button gets the store entry, not the item id used for display.
            btn.id = store[i].ToString();
        }
        // The template is hidden again so only the filled items show.
        ShopItem.SetActiveRecursively(false);
    }
    public void showPropInfo(string propId)
    {
        objPropDescrib.SetActiveRecursively(true);
        sprProp.spriteName = StaticTableData.Get_Item_ForKey(propId).Get_StrValue_ForKey("ImageID");
        lPropName.text = StaticTableData.Get_Item_ForKey(propId).Get_StrValue_ForKey("Name");
        lDescrib.text = StaticTableData.Get_Item_ForKey(propId).Get_StrValue_ForKey("Explain");
    }
    public void closeShowPage()
    {
        objPropDescrib.SetActiveRecursively(false);
    }

}
