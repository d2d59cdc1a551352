/*
 * Builds the gift list of the store gift screen. initGiftObject walks a fixed hierarchy under "UI
 * Store Gift", switches its camera on and caches the camera, grid and item template in static
 * fields. It then calls initGiftItem, which clones the template into numbered buttons that
 * StoreUIButton recognises by their "gift" prefix.
 */
using UnityEngine;

public class GiftManager
{
    public static UnityEngine.GameObject _clipViewManager;
    public static UnityEngine.GameObject _giftItem;
    public static UnityEngine.GameObject _giftCamera;
    private static GiftManager _instance;

    public static GiftManager getInstacne()
    {
        if (_instance == null)
        {
            _instance = new GiftManager();
        }
        return _instance;
    }

    /// <summary>
    /// Needs the Camera/Anchor/Panel/Clipped/UIGrid/GiftItem hierarchy under "UI Store Gift"; any
    /// missing node other than GiftItem throws.
    /// </summary>
    public void initGiftObject()
    {
        GameObject storeGift = GameObject.Find("UI Store Gift");
        GameObject panel = storeGift.transform.FindChild("Camera").gameObject;
        panel.active = true;
        GameObject anchor = panel.transform.FindChild("Anchor").gameObject;
        GameObject t_panel = anchor.transform.FindChild("Panel").gameObject;
        GameObject whenClose = t_panel.transform.FindChild("ButtonX").gameObject as GameObject;
        // The check keeps repeated calls from adding a second StoreUIButton to the close button.
        if (whenClose.GetComponent<StoreUIButton>() == null)
        {
            whenClose.AddComponent<StoreUIButton>();
        }

        GameObject clip = t_panel.transform.FindChild("Clipped").gameObject;

        _giftCamera = panel;
        _clipViewManager = clip.transform.FindChild("UIGrid").gameObject;
        Transform giftTemplate = _clipViewManager.transform.FindChild("GiftItem");
        // A missing template is allowed here and leaves _giftItem null, which makes initGiftItem
        // do nothing.
        _giftItem = giftTemplate != null ? giftTemplate.gameObject : null;

        initGiftItem(10);
    }

    public void initGiftItem(int num)
    {
        if (_giftItem != null)
        {

            for (int i = 0; i < num; i++)
            {
                // Each copy is parented to the template's parent, so it lands in the same UIGrid.
                // With num 10 the copies are GiftItem0 to GiftItem9 and their buttons gift0 to
                // gift9, which StoreUIButton turns back into 0 to 9 with Substring(4).
                GameObject t_newGift = GameObject.Instantiate(_giftItem) as GameObject;
                t_newGift.transform.parent = _giftItem.transform.parent;
                t_newGift.name = "GiftItem" + i;
                t_newGift.transform.localScale = new Vector3(1, 1, 1);
                t_newGift.transform.localPosition = new Vector3(-12, 0, 0);
                GameObject t_giftItemButton = t_newGift.transform.FindChild("Button").gameObject;
                t_giftItemButton.AddComponent<StoreUIButton>();
                t_giftItemButton.name = "gift" + i;
            }

            // The template is removed only after the loop, so the grid holds just the numbered
            // copies when it is laid out.
            UnityEngine.GameObject.Destroy(_giftItem);
            Util.initClipView(_clipViewManager, 1, 600, 80, 10, 12, true);
        }
    }
}
