/*
 * Shows items, skills or equipment (chosen by mType) from the MarkPageForData singleton as a paged
 * 5-by-2 grid. Three slot containers, 600 units apart, hold the previous, current and next page.
 * Start builds the slots, loads the page data and selects the first slot, and OnEnable reloads the
 * data on later activations. A scroll sets a flag that two repeating timers turn into a slide, and
 * resetPos then snaps the containers back and rebinds them for the new page. Selection lives in
 * static indexes and static slot tables, so other code can call the static select methods and
 * update delegates.
 */
using System;
using System.Collections;
using UnityEngine;

public class PageContents : ButtonParent
{
	/// <summary>
	/// Containers for the previous, current and next page, placed at x -600, 0 and 600 by resetPos.
	/// </summary>
	public GameObject mPage1;
	public GameObject mPage2;
	public GameObject mPage3;
	/// <summary>
	/// 0 is items and 1 is skills. Start loads equipment data for any other value, while the
	/// display blocks test 0, 1 and 2 exactly.
	/// </summary>
	public int mType;
  
    /// <summary>
    /// Static refresh hooks that other code invokes. Start assigns them per type, so the last view
    /// of that type to start overwrites the previous target.
    /// </summary>
    public delegate void updateItem();
    public static updateItem mUpdateItem;
    public delegate void updateSkill(int page, int curPage);
    public static updateSkill mUpdateSkill;
    public delegate void updateEquip(int page, int curPage);
    public static updateEquip mUpdateEquip;
    public delegate void updatePage();
    public static updatePage mDelegatePage;
    /// <summary>
    /// Slide step counter. It rests at 2 and runs to 12 during a slide, and both slide methods
    /// share it.
    /// </summary>
    int mTick = 2;
    /// <summary>
    /// Top-row y position and row spacing, set per type in Start before initPage reads them.
    /// </summary>
    public int mYpos;
    public int mHeight;
    /// <summary>
    /// Page count and the 1-based current page.
    /// </summary>
    public int mPageMax = 3;
    public int mPageCur = 1;
    /// <summary>
    /// Local slot index 0-9 mapped to the slot GameObject in each of the three containers.
    /// </summary>
    public Hashtable mPrefabList1 = new Hashtable();
    public Hashtable mPrefabList2 = new Hashtable();
    public Hashtable mPrefabList3 = new Hashtable();
    /// <summary>
    /// Per-page data keyed by 0-based page index; each SBagData holds parallel arrays for ten
    /// slots, and a null id marks an empty slot.
    /// </summary>
    public Hashtable mItemPagesId = new Hashtable();
    public Hashtable mSkillPages = new Hashtable();
    public Hashtable mEquipPages = new Hashtable();
    float startx, endx;
    /// <summary>
    /// Static slot tables keyed 0-29 over all three containers: 0-9 left, 10-19 middle, 20-29
    /// right.
    /// </summary>
    public static Hashtable mItemList = new Hashtable();
    public static Hashtable mSkillList = new Hashtable();
    public static Hashtable mEquipList = new Hashtable();
    /// <summary>
    /// At most one of these is set at a time, because each scroll method refuses to start while the
    /// other flag is set.
    /// </summary>
    bool mStartTurnPerPage = false;
    bool mStartTurnNextPage = false;
    public GameObject mPagePrefab1;
    public GameObject mPagePrefab2;
    public GameObject mPagePrefab3;
    public UILabel mShowCurPage = null;
    public UILabel mShowMaxPage = null;
    /// <summary>
    /// Selected slot on the current (middle) page; -1 means nothing is selected.
    /// </summary>
    public static int mSelectItemIndex = 0;
    public static int mSelectSkillIndex = 0;
    public static int mSelectEquipIndex = 0;

    /// <summary>
    /// Both slide timers start after 0.1 s and fire every 0.08 s for the object's life, doing
    /// nothing until a scroll flag is set. mYpos and mHeight must be set before initPage, and the
    /// page tables must be fetched before binding.
    /// </summary>
    void Start()
    {
        InvokeRepeating("turnPerPage", 0.1f, 0.08f);
        InvokeRepeating("turnNextPage", 0.1f, 0.08f);
        mPage1 = transform.FindChild("page1").gameObject;
        mPage2 = transform.FindChild("page2").gameObject;
        mPage3 = transform.FindChild("page3").gameObject;
        mPagePrefab1 = mPage1.transform.FindChild("Skill").gameObject;
        mPagePrefab2 = mPage2.transform.FindChild("Skill").gameObject;
        mPagePrefab3 = mPage3.transform.FindChild("Skill").gameObject;

        mShowCurPage = transform.FindChild("Page").FindChild("CurPage").gameObject.GetComponent<UILabel>();
        mShowMaxPage = transform.FindChild("Page").FindChild("MaxPage").gameObject.GetComponent<UILabel>();

        mPageCur = 1;
        // The item layout uses rows at y 165 and -50; the others use y 120 and -75.
        if (mType == 0)
        {
            //物品
            this.mYpos = 165;
            this.mHeight = 215;
			mPageMax = MarkPageForData.getInstance().markPageForItem();
			mItemPagesId = MarkPageForData.getInstance().mItemPages;
			MarkPageForData.getInstance().mCurPage = mPageCur;
            mUpdateItem = setDelegateItemList;
        }
        else
        {
            mYpos = 120;
            mHeight = 195;
            if (mType == 1)
            {
                //技能
				mPageMax = MarkPageForData.getInstance().markPageForSkill();
				mSkillPages = MarkPageForData.getInstance().mSkillPages;
                transform.FindChild("cardNum").gameObject.GetComponent<UILabel>().text = MarkPageForData.getInstance().skillNum + "/100";
                mUpdateSkill = setDelegateSkillList;
            }
            else
            {
                //装备
				mPageMax = MarkPageForData.getInstance().markPageForEquip();
				mEquipPages = MarkPageForData.getInstance().mEquipPages;
                transform.FindChild("cardNum").gameObject.GetComponent<UILabel>().text = MarkPageForData.getInstance().equipNum + "/100";
                mUpdateEquip = setDelegateEquipList;
            }
			MarkPageForData.getInstance().mCurPage = mPageCur;
        }
        //初始化每页的物品分布及点击事件
        initPage(5, 2, 1, mPagePrefab1, mPrefabList1);
        initPage(5, 2, 2, mPagePrefab2, mPrefabList2);
        initPage(5, 2, 3, mPagePrefab3, mPrefabList3);


        if (mType == 0)
        {
            setPageContentsShow();
            if (mPageMax > 0)
            {
                selectItem(0);
            }
            else
            {
                selectItem(-1);
            }
        }
        if (mType == 1)
        {
            setPageContentsSkillShow();
            if (mPageMax > 0)
            {
                selectSkill(0);
            }
            else
            {
                selectSkill(-1);
            }
        }
        if (mType == 2)
        {
            // Only the equipment view registers mDelegatePage.
            mDelegatePage = new updatePage(initEquipList);
            setPageContentsEquipShow();
            if (mPageMax > 0)
            {
                selectEquip(0);
            }
            else
            {
                selectEquip(-1);
            }
        }

        setPageShow();
    }

    /// <summary>
    /// Rebinds equipment using the current page count and tables without reloading them from
    /// MarkPageForData. It then selects slot 0 if any page exists, or clears the selection with -1.
    /// </summary>
    public void initEquipList()
    {
        setPageContentsEquipShow();
        if (mPageMax > 0)
        {
            selectEquip(0);
        }
        else
        {
            selectEquip(-1);
        }
    }

    /// <summary>
    /// Target of mUpdateEquip; the caller supplies the new page count and current page. selectEquip
    /// checks MarkPageForData.mCurPage, not the curPage passed here.
    /// </summary>
    private void setDelegateEquipList(int page, int curPage)
    {
        mPageMax = page;
        mPageCur = curPage;
        setPageContentsEquipShow();
        if (page > 0)
        {
            selectEquip(0);
        }
        else
        {
            selectEquip(-1);
        }
        setPageShow();
    }

    /// <summary>
    /// Target of mUpdateItem: rebinds the items and tries to keep the previous selection. A -1
    /// selection stays cleared. An index in 0-9 is kept only if its slot on the current page still
    /// has an id; otherwise selection falls back to slot 0, e.g. index 7 when the page now holds
    /// five entries.
    /// </summary>
    private void setDelegateItemList()
    {
        setPageContentsShow();
        if (mSelectItemIndex == -1)
        {
            return;
        }
        if (mSelectItemIndex >= 0 && mSelectItemIndex < 10 && ((SBagData)mItemPagesId[mPageCur - 1]).id[mSelectItemIndex] != null)
        {
            selectItem(mSelectItemIndex);
        }
        else
        {
            selectItem(0);
        }
    }
    /// <summary>
    /// Target of mUpdateSkill; it resets selection to slot 0, or to -1 when page is 0.
    /// </summary>
    private void setDelegateSkillList(int page, int curPage)
    {
        mPageMax = page;
        mPageCur = curPage;
        setPageContentsSkillShow();
        if (page > 0)
        {
            selectSkill(0);
        }
        else
        {
            selectSkill(-1);
        }
        setPageShow();
    }

    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so the slot tables are still
    /// empty and this returns, leaving setup to Start. On later activations it reloads the data,
    /// returns to page 1 and selects the first slot.
    /// </summary>
    void OnEnable()
    {
        if (mPrefabList1.Count < 10 || mPrefabList2.Count < 10 || mPrefabList3.Count < 10)
        {
            return;
        }
        mPageCur = 1;
        if (mType == 0)
        {
			mPageMax = MarkPageForData.getInstance().markPageForItem();
			mItemPagesId = MarkPageForData.getInstance().mItemPages;
			MarkPageForData.getInstance().mCurPage = mPageCur;
            setPageContentsShow();
            if (mPageMax > 0)
            {
                selectItem(0);
            }
            else
            {
                selectItem(-1);
            }
        }
        if (mType == 1)
        {
			mPageMax = MarkPageForData.getInstance().markPageForSkill();
			mSkillPages = MarkPageForData.getInstance().mSkillPages;
			MarkPageForData.getInstance().mCurPage = mPageCur;
            setPageContentsSkillShow();

            if (mPageMax > 0)
            {
                selectSkill(0);
            }
            else
            {
                selectSkill(-1);
            }
            transform.FindChild("cardNum").gameObject.GetComponent<UILabel>().text = MarkPageForData.getInstance().skillNum + "/100";
        }
        if (mType == 2)
        {
			mPageMax = MarkPageForData.getInstance().markPageForEquip();
			mEquipPages = MarkPageForData.getInstance().mEquipPages;
			MarkPageForData.getInstance().mCurPage = mPageCur;
            setPageContentsEquipShow();
            if (mPageMax > 0)
            {
                selectEquip(0);
            }
            else
            {
                selectEquip(-1);
            }
            transform.FindChild("cardNum").gameObject.GetComponent<UILabel>().text = MarkPageForData.getInstance().equipNum + "/100";
        }

        setPageShow();
    }

    /// <summary>
    /// Lays out col by row slots in the parent of obj; the template itself becomes slot 0 and the
    /// rest are clones. With 5 by 2 and the item layout, x = -220 + 120*j gives -220, -100, 20,
    /// 140, 260 and y = 165 - 215*i gives 165 and -50. Slot 7 of page 2 is named page_27 and stored
    /// at key 7 in list and key 17 in the static table.
    /// </summary>
    public void initPage(int col, int row, int page, GameObject obj, Hashtable list)
    {
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < col; j++)
            {
                GameObject lastObj;
                if (i + j == 0)
                {
                    lastObj = obj;
                    // ActorUIButton is added only while list is still empty, before any clone
                    // exists. The clones made afterwards copy it from the template.
                    if (list.Count == 0)
                    {
                        lastObj.AddComponent<ActorUIButton>();
                    }
                }
                else
                {
                    lastObj = (GameObject)GameObject.Instantiate(obj);
                }
                lastObj.transform.parent = obj.transform.parent;
                lastObj.transform.localPosition = new Vector3(-220 + 120 * j, this.mYpos-this.mHeight*i, 0f);
                lastObj.transform.localScale = Vector3.one;
                lastObj.name = "page_" + page + "" + (i * col + j);
                list[i * col + j] = lastObj;
                if (mType == 0)
                {
                    mItemList[10 * (page - 1) + i * col + j] = lastObj;
                }
                if (mType == 1)
                {
                    mSkillList[10 * (page - 1) + i * col + j] = lastObj;
                }
                if (mType == 2)
                {
                    mEquipList[10 * (page - 1) + i * col + j] = lastObj;
                }
            }
        }
    }

    /// <summary>
    /// Clears selectFlag on all 30 item slots, then marks slot 10 + index in the middle container.
    /// An index of -1, or of 10 and above, leaves nothing marked. All 30 keys must already be
    /// filled by initPage, because a missing key casts to null and FindChild then throws.
    /// </summary>
    public static void selectItem(int index)
    {
        mSelectItemIndex = index;
        for (int i = 0; i < 30; i++)
        {
            ((GameObject)mItemList[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
        }
        if (mSelectItemIndex >= 0 && index < 10)
        {
            ((GameObject)mItemList[10 + index]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(true);
        }
    }
    public static bool isSelectItem(int index)
    {
        return mSelectItemIndex == index;
    }
    /// <summary>
    /// Works like selectItem, but marks a slot only when the skill page at MarkPageForData.mCurPage
    /// has an id there. mCurPage must therefore be current before this is called.
    /// </summary>
    public static void selectSkill(int index)
    {
        mSelectSkillIndex = index;
        for (int i = 0; i < 30; i++)
        {
            ((GameObject)mSkillList[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
        }
        if (mSelectSkillIndex >= 0 && index < 10 && ((SBagData)MarkPageForData.getInstance().mSkillPages[MarkPageForData.getInstance().mCurPage - 1]).id[index] != null)
        {
            ((GameObject)mSkillList[10 + index]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(true);
        }
    }
    public static bool isSelectSkill(int index)
    {
        return mSelectSkillIndex == index;
    }

    /// <summary>
    /// Same as selectSkill, checked against the equipment pages.
    /// </summary>
    public static void selectEquip(int index)
    {
        mSelectEquipIndex = index;
        for (int i = 0; i < 30; i++)
        {
            ((GameObject)mEquipList[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
        }
        if (mSelectEquipIndex >= 0 && index < 10 && ((SBagData)MarkPageForData.getInstance().mEquipPages[MarkPageForData.getInstance().mCurPage - 1]).id[index] != null)
        {
            ((GameObject)mEquipList[10 + index]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Hides EquipLegend on all 30 equipment slots before a slide. setPageContentsEquipShow shows
    /// it again for qualifying middle-page slots.
    /// </summary>
    public static void restEquip()
    {
        for (int i = 0; i < 30; i++)
        {
            ((GameObject)mEquipList[i]).transform.FindChild("EquipLegend").gameObject.SetActiveRecursively(false);
        }
    }
    public static bool isSelectEquip(int index)
    {
        return mSelectEquipIndex == index;
    }
	/// <summary>
	/// Starts the slide to the previous page. It is ignored on page 1 or while a slide to the next
	/// page runs.
	/// </summary>
	public void scrollRight()
	{
		if (mStartTurnNextPage == false)
		{
			if (mPageCur > 1)
			{
				mStartTurnPerPage = true;
                if (mType == 2)
                {
                    restEquip();
                }
			}
		}
	}
	/// <summary>
	/// Starts the slide to the next page. It is ignored on the last page or while a slide to the
	/// previous page runs.
	/// </summary>
	public void scrollLeft()
	{
		if (mStartTurnPerPage == false)
		{
			if (mPageCur < mPageMax)
			{
				mStartTurnNextPage = true;
                if (mType == 2)
                {
                    restEquip();
                }
			}
		}
	}
    /// <summary>
    /// While flagged, moves all containers right in eased steps. mTick 2-6 adds 30, 45, 60, 75, 90
    /// and mTick 7-11 adds 90, 75, 60, 45, 30, totalling 600, the container spacing, over ten calls
    /// (0.8 s). At mTick 12 it resets the flags and counter, lowers the page by one (not below 1)
    /// and calls resetPos.
    /// </summary>
    private void turnPerPage()
    {
        if (mStartTurnPerPage == true)
        {
            if (mTick < 7)
            {
                this.mPage1.transform.localPosition += new Vector3(15 * mTick, 0, 0);
                this.mPage2.transform.localPosition += new Vector3(15 * mTick, 0, 0);
                this.mPage3.transform.localPosition += new Vector3(15 * mTick, 0, 0);
            }
            else
            {
                this.mPage1.transform.localPosition += new Vector3(15 * (13 - mTick), 0, 0);
                this.mPage2.transform.localPosition += new Vector3(15 * (13 - mTick), 0, 0);
                this.mPage3.transform.localPosition += new Vector3(15 * (13 - mTick), 0, 0);
            }
            mTick = mTick + 1;
            if (mTick == 12)
            {
                mStartTurnPerPage = false;
                mStartTurnNextPage = false;
                mTick = 2;
                mPageCur = mPageCur - 1;
                if (mPageCur <= 1)
                {
                    mPageCur = 1;
                }
                resetPos();
            }
        }
    }

    /// <summary>
    /// Mirrors turnPerPage: the same ten steps move the containers 600 left, then the page rises by
    /// one, capped at mPageMax.
    /// </summary>
    private void turnNextPage()
    {
        if (mStartTurnNextPage == true)
        {
            if (mTick < 7)
            {
                this.mPage1.transform.localPosition -= new Vector3(15 * mTick, 0, 0);
                this.mPage2.transform.localPosition -= new Vector3(15 * mTick, 0, 0);
                this.mPage3.transform.localPosition -= new Vector3(15 * mTick, 0, 0);
            }
            else
            {
                this.mPage1.transform.localPosition -= new Vector3(15 * (13 - mTick), 0, 0);
                this.mPage2.transform.localPosition -= new Vector3(15 * (13 - mTick), 0, 0);
                this.mPage3.transform.localPosition -= new Vector3(15 * (13 - mTick), 0, 0);
            }
            mTick = mTick + 1;
            if (mTick == 12)
            {
                mStartTurnNextPage = false;
                mStartTurnPerPage = false;
                mTick = 2;
                mPageCur = mPageCur + 1;
                if (mPageCur > mPageMax)
                {
                    mPageCur = mPageMax;
                }
                resetPos();
            }
        }
    }

    /// <summary>
    /// Snaps the containers back to -600, 0 and 600 so the new current page sits in the middle,
    /// then rebinds all three for the new mPageCur.
    /// </summary>
    public void resetPos()
    {
        mPage1.transform.localPosition = new Vector3(-600, 0, 30);
        mPage2.transform.localPosition = new Vector3(0, 0, 30);
        mPage3.transform.localPosition = new Vector3(600, 0, 30);
        setPageShow();
        if (mType == 0)
        {
            setPageContentsShow();
        }
        if (mType == 1)
        {
            setPageContentsSkillShow();
            transform.FindChild("cardNum").gameObject.GetComponent<UILabel>().text = MarkPageForData.getInstance().skillNum + "/100";
        }
        if (mType == 2)
        {
            setPageContentsEquipShow();
            transform.FindChild("cardNum").gameObject.GetComponent<UILabel>().text = MarkPageForData.getInstance().equipNum + "/100";
        }
		// This must be stored before the select calls below, because selectSkill and selectEquip
		// read it.
		MarkPageForData.getInstance().mCurPage = mPageCur;
		// Subtracts ten per earlier page from MarkPageForData.mMaxIndex. A value of 13 gives slot
		// 3 on page 2, but 13 on page 1, past slot 9, so nothing is marked.
		int index = MarkPageForData.mMaxIndex - (MarkPageForData.getInstance().mCurPage - 1) * 10;
		if (mType == 0)
		{
            selectItem(index);
		}
		if (mType == 1)
		{
            selectSkill(index);
		}
        if (mType == 2)
        {
            selectEquip(index);
        }
    }

    /// <summary>
    /// Hides the page indicator when there are no pages, writes the current and maximum page
    /// numbers, and updates the arrows.
    /// </summary>
    public void setPageShow()
    {
        if (mPageMax < 1)
        {
            this.gameObject.transform.FindChild("Page").gameObject.SetActiveRecursively(false);
        }
        else
        {
            this.gameObject.transform.FindChild("Page").gameObject.SetActiveRecursively(true);
        }
		mShowCurPage.text = mPageCur.ToString();
		mShowMaxPage.text = mPageMax.ToString();
		hideFlag();
	}
	
	/// <summary>
	/// Binds ten slots per container: left to page mPageCur - 1, middle to mPageCur and right to
	/// mPageCur + 1, using table keys mPageCur - 2, mPageCur - 1 and mPageCur. With 3 pages on page
	/// 3, left shows key 1, middle key 2, and right is hidden. All selectFlag markers end cleared,
	/// so a select call must follow.
	/// </summary>
	public void setPageContentsShow()
	{
        for (int i = 0; i < 10; i++)
        {
            // The mPageCur > 1 test runs first, so page 1 never looks up key -1.
            if (mPageCur > 1 && ((SBagData)mItemPagesId[mPageCur - 2]).id[i] != null)
            {
                ((GameObject)mPrefabList1[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList1[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mItemPagesId[mPageCur - 2]).imgId[i];
                ((GameObject)mPrefabList1[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mItemPagesId[mPageCur - 2]).name[i];
                ((GameObject)mPrefabList1[i]).transform.FindChild("num").GetComponent<UILabel>().text = ((SBagData)mItemPagesId[mPageCur - 2]).num[i].ToString();
            }
            else
            {
                ((GameObject)mPrefabList1[i]).SetActiveRecursively(false);
            }
            if (((SBagData)mItemPagesId[mPageCur - 1]).id[i] != null)
            {
                ((GameObject)mPrefabList2[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList2[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mItemPagesId[mPageCur - 1]).imgId[i];
                ((GameObject)mPrefabList2[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mItemPagesId[mPageCur - 1]).name[i];
                ((GameObject)mPrefabList2[i]).transform.FindChild("num").GetComponent<UILabel>().text = ((SBagData)mItemPagesId[mPageCur - 1]).num[i].ToString();
            }
            else
            {
                ((GameObject)mPrefabList2[i]).SetActiveRecursively(false);
            }

            // The mPageCur < mPageMax test keeps the right container from reading past the last
            // page.
            if (mPageCur < mPageMax && ((SBagData)mItemPagesId[mPageCur]).id[i] != null)
            {
                ((GameObject)mPrefabList3[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList3[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mItemPagesId[mPageCur]).imgId[i];
                ((GameObject)mPrefabList3[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mItemPagesId[mPageCur]).name[i];
                ((GameObject)mPrefabList3[i]).transform.FindChild("num").GetComponent<UILabel>().text = ((SBagData)mItemPagesId[mPageCur]).num[i].ToString();
            }
            else
            {
                ((GameObject)mPrefabList3[i]).SetActiveRecursively(false);
            }
            ((GameObject)mPrefabList1[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
            ((GameObject)mPrefabList2[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
            ((GameObject)mPrefabList3[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Same binding as setPageContentsShow, but with a level instead of a count. The select marker
    /// appears only on the middle page.
    /// </summary>
    public void setPageContentsSkillShow()
    {
        for (int i = 0; i < 10; i++)
        {
            if (mPageCur > 1 && ((SBagData)mSkillPages[mPageCur - 2]).id[i] != null)
            {
                ((GameObject)mPrefabList1[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList1[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mSkillPages[mPageCur - 2]).imgId[i];
                ((GameObject)mPrefabList1[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mSkillPages[mPageCur - 2]).name[i];
                ((GameObject)mPrefabList1[i]).transform.Find("lv/LLv").GetComponent<UILabel>().text = ((SBagData)mSkillPages[mPageCur - 2]).lv[i].ToString();
                ((GameObject)mPrefabList1[i]).transform.FindChild("select").gameObject.SetActiveRecursively(false);
            }
            else
            {
                ((GameObject)mPrefabList1[i]).SetActiveRecursively(false);
            }

            if (((SBagData)mSkillPages[mPageCur - 1]).id[i] != null)
            {
                ((GameObject)mPrefabList2[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList2[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mSkillPages[mPageCur - 1]).imgId[i];
                ((GameObject)mPrefabList2[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mSkillPages[mPageCur - 1]).name[i];
                ((GameObject)mPrefabList2[i]).transform.Find("lv/LLv").GetComponent<UILabel>().text = ((SBagData)mSkillPages[mPageCur - 1]).lv[i].ToString();
                // select shows for fid 0 or above and is hidden for a negative fid.
                if (((SBagData)mSkillPages[mPageCur - 1]).fid[i] < 0)
                {
                    ((GameObject)mPrefabList2[i]).transform.FindChild("select").gameObject.SetActiveRecursively(false);
                }
                else
                {
                    ((GameObject)mPrefabList2[i]).transform.FindChild("select").gameObject.SetActiveRecursively(true);
                }
            }
            else
            {
                ((GameObject)mPrefabList2[i]).SetActiveRecursively(false);
            }

            if (mPageCur < mPageMax && ((SBagData)mSkillPages[mPageCur]).id[i] != null)
            {
                ((GameObject)mPrefabList3[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList3[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mSkillPages[mPageCur]).imgId[i];
                ((GameObject)mPrefabList3[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mSkillPages[mPageCur]).name[i];
                ((GameObject)mPrefabList3[i]).transform.Find("lv/LLv").GetComponent<UILabel>().text = ((SBagData)mSkillPages[mPageCur]).lv[i].ToString();
                ((GameObject)mPrefabList3[i]).transform.FindChild("select").gameObject.SetActiveRecursively(false);
            }
            else
            {
                ((GameObject)mPrefabList3[i]).SetActiveRecursively(false);
            }
            ((GameObject)mPrefabList1[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
            ((GameObject)mPrefabList2[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
            ((GameObject)mPrefabList3[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Same binding for equipment; EquipLegend and select appear only on the middle page and are
    /// hidden on its neighbours.
    /// </summary>
    public void setPageContentsEquipShow()
    {
        for (int i = 0; i < 10; i++)
        {
            if (mPageCur > 1 && ((SBagData)mEquipPages[mPageCur - 2]).id[i] != null)
            {
                ((GameObject)mPrefabList1[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList1[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mEquipPages[mPageCur - 2]).imgId[i];
                ((GameObject)mPrefabList1[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mEquipPages[mPageCur - 2]).name[i];
                ((GameObject)mPrefabList1[i]).transform.Find("lv/LLv").GetComponent<UILabel>().text = ((SBagData)mEquipPages[mPageCur - 2]).lv[i].ToString();
                ((GameObject)mPrefabList1[i]).transform.FindChild("EquipLegend").gameObject.SetActiveRecursively(false);
                ((GameObject)mPrefabList1[i]).transform.FindChild("select").gameObject.SetActiveRecursively(false);
            }
            else
            {
                ((GameObject)mPrefabList1[i]).SetActiveRecursively(false);
            }

            if (((SBagData)mEquipPages[mPageCur - 1]).id[i] != null)
            {
                ((GameObject)mPrefabList2[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList2[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mEquipPages[mPageCur - 1]).imgId[i];
                ((GameObject)mPrefabList2[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mEquipPages[mPageCur - 1]).name[i];
                ((GameObject)mPrefabList2[i]).transform.Find("lv/LLv").GetComponent<UILabel>().text = ((SBagData)mEquipPages[mPageCur - 1]).lv[i].ToString();
                // EquipLegend shows only when star is exactly 5.
                if (((SBagData)mEquipPages[mPageCur - 1]).star[i] == 5)
                {
                    ((GameObject)mPrefabList2[i]).transform.FindChild("EquipLegend").gameObject.SetActiveRecursively(true);
                }
                else 
                {
                    ((GameObject)mPrefabList2[i]).transform.FindChild("EquipLegend").gameObject.SetActiveRecursively(false);
                }
                // Unlike the skill view, select shows for any non-zero fid, so a negative fid
                // shows it too.
                if (((SBagData)mEquipPages[mPageCur - 1]).fid[i] != 0)
                {
                    ((GameObject)mPrefabList2[i]).transform.FindChild("select").gameObject.SetActiveRecursively(true);
                }
                else
                {
                    ((GameObject)mPrefabList2[i]).transform.FindChild("select").gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                ((GameObject)mPrefabList2[i]).SetActiveRecursively(false);
            }

            if (mPageCur < mPageMax && ((SBagData)mEquipPages[mPageCur]).id[i] != null)
            {
                ((GameObject)mPrefabList3[i]).SetActiveRecursively(true);
                ((GameObject)mPrefabList3[i]).transform.FindChild("bid").GetComponent<UISprite>().spriteName = ((SBagData)mEquipPages[mPageCur]).imgId[i];
                ((GameObject)mPrefabList3[i]).transform.FindChild("name").GetComponent<UILabel>().text = ((SBagData)mEquipPages[mPageCur]).name[i];
                ((GameObject)mPrefabList3[i]).transform.Find("lv/LLv").GetComponent<UILabel>().text = ((SBagData)mEquipPages[mPageCur]).lv[i].ToString();
                ((GameObject)mPrefabList3[i]).transform.FindChild("EquipLegend").gameObject.SetActiveRecursively(false);
                ((GameObject)mPrefabList3[i]).transform.FindChild("select").gameObject.SetActiveRecursively(false);
            }
            else
            {
                ((GameObject)mPrefabList3[i]).SetActiveRecursively(false);
            }
            ((GameObject)mPrefabList1[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
            ((GameObject)mPrefabList2[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
            ((GameObject)mPrefabList3[i]).transform.FindChild("selectFlag").gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Both arrows show for a page strictly between first and last. Page 1 shows only right and the
    /// last page only left, and with one page or none both are hidden. With 3 pages, page 2 shows
    /// both and page 3 only left.
    /// </summary>
    void hideFlag()
    {
        if (mPageCur > 1 && mPageCur < mPageMax)
        {
            base.transform.parent.FindChild("BackGround/left").gameObject.active = true;
            base.transform.parent.FindChild("BackGround/right").gameObject.active = true;
        }
        if (mPageMax > 1)
        {
            if (mPageCur == 1)
            {
                base.transform.parent.FindChild("BackGround/right").gameObject.active = true;
                base.transform.parent.FindChild("BackGround/left").gameObject.active = false;
            }
            if (mPageCur == mPageMax)
            {
                base.transform.parent.FindChild("BackGround/left").gameObject.active = true;
                base.transform.parent.FindChild("BackGround/right").gameObject.active = false;
            }
        }
        else
        {
            base.transform.parent.FindChild("BackGround/left").gameObject.active = false;
            base.transform.parent.FindChild("BackGround/right").gameObject.active = false;
        }
    }
}
