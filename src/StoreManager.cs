/*
 * Opens the store. Area -1 shows the store UI on the gold tab, first requesting the gold list if
 * it has not been loaded, and shows the Baidu panel if it is hidden. Any other area is stored and
 * the prop list is requested.
 */
using UnityEngine;

public class StoreManager
{
    private static StoreManager _instance;
    public static int _areaStore;

    public StoreManager()
    {
    }

    public static StoreManager getInstance()
    {
        if (_instance == null)
        {
            _instance = new StoreManager();
        }
        return _instance;
    }

    public void openStore(int area)
    {
        StoreUIManager.initStoreUIObj();
        if (area == -1)
        {
            GameManager.OpenUI(UiType.Store);
            if (StoreData.getInstance().isGoldListIsNull())
            {
                StoreMsgLogic.Get().sendStoreGoldMsg();
            }
            else
            {
                StoreUIManager.setTab(2);
            }

            if (!StoreUIManager.baiduStoreIsShow)
            {
                StoreUIManager.showBaiduStore();
            }

        }
        else
        {
            // The area is stored one higher than given, so area 0 becomes 1.
            _areaStore = area + 1;
            StoreMsgLogic.Get().sendStorePropListMsg();
        }
    }
}
