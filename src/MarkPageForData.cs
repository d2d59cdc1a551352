using System.Collections;
using UnityEngine;

/// <summary>
/// Splits the bag's props, skill cards and equipment into pages of ten slots for PageContents:
/// page p (key p, 0-based) holds entries 10 * p to 10 * p + 9. PageContents keeps the page tables,
/// so they are refilled in place; they always hold page 0, and a page a panel still reads after
/// the bag shrank shows empty.
/// </summary>
public class MarkPageForData
{
	/// <summary>
	/// Flat bag index of the selected entry, (mCurPage - 1) * 10 + slot.
	/// </summary>
	public static int mMaxIndex = 0;
	private static MarkPageForData mInstance = null;

	public int mCurPage = 1;
	public int skillNum = 0;
	public int equipNum = 0;
	public Hashtable mItemPages = new Hashtable();
	public Hashtable mSkillPages = new Hashtable();
	public Hashtable mEquipPages = new Hashtable();
	/// <summary>
	/// The equipment and skill lists the pages were built from, indexed by the flat bag index.
	/// </summary>
	public ArrayList mCurBag = new ArrayList();
	public ArrayList mCruSkillbag = new ArrayList();

	public static MarkPageForData getInstance()
	{
		if (mInstance == null)
		{
			mInstance = new MarkPageForData();
		}
		return mInstance;
	}

	public int markPageForItem()
	{
		Bag bag = Bag.GetBagInstance();
		int count = bag._propBagId == null ? 0 : bag._propBagId.Length;
		int pages = clearPages(mItemPages, count);
		for (int i = 0; i < count; i++)
		{
			SBagData page = (SBagData)mItemPages[i / 10];
			TableData data = StaticTableData.Get_Item_ForKey(bag._propBagId[i]);
			page.id[i % 10] = bag._propBagId[i];
			page.imgId[i % 10] = data.Get_StrValue_ForKey("ImageID");
			page.name[i % 10] = data.Get_StrValue_ForKey("Name");
			page.num[i % 10] = bag._propBagIdNum[i];
		}
		return pages;
	}

	public int markPageForSkill()
	{
		return markSkill(Bag.GetBagInstance().GetAListAllSkills());
	}

	public int markPageForEquip()
	{
		return markEquip(Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All));
	}

	public void updateItemNum()
	{
		markPageForItem();
		if (PageContents.mUpdateItem != null && (PageContents.mUpdateItem.Target as MonoBehaviour) != null)
		{
			PageContents.mUpdateItem();
		}
	}

	public void updateSkillNum(ArrayList list)
	{
		int pages = markSkill(list);
		mCurPage = Mathf.Clamp(mCurPage, 1, Mathf.Max(pages, 1));
		if (PageContents.mUpdateSkill != null && (PageContents.mUpdateSkill.Target as MonoBehaviour) != null)
		{
			PageContents.mUpdateSkill(pages, mCurPage);
		}
	}

	public void updateEquipNum(ArrayList list)
	{
		int pages = markEquip(list);
		mCurPage = Mathf.Clamp(mCurPage, 1, Mathf.Max(pages, 1));
		if (PageContents.mUpdateEquip != null && (PageContents.mUpdateEquip.Target as MonoBehaviour) != null)
		{
			PageContents.mUpdateEquip(pages, mCurPage);
		}
	}

	int markSkill(ArrayList list)
	{
		mCruSkillbag = list;
		skillNum = Bag.GetBagInstance().GetSkillCount();
		int pages = clearPages(mSkillPages, list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			Skill skill = (Skill)list[i];
			SBagData page = (SBagData)mSkillPages[i / 10];
			page.id[i % 10] = skill.Id;
			page.imgId[i % 10] = skill.ImageId;
			page.name[i % 10] = skill.Name;
			page.lv[i % 10] = skill.Level;
			// A skill held by a role has a relation index of 0 or more, a free one -1.
			page.fid[i % 10] = skill.RelationIndex;
		}
		return pages;
	}

	int markEquip(ArrayList list)
	{
		mCurBag = list;
		equipNum = Bag.GetBagInstance().Get_AList_EquipBag(ENUM_EquipType.All).Count;
		int pages = clearPages(mEquipPages, list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			EquipCard card = (EquipCard)list[i];
			SBagData page = (SBagData)mEquipPages[i / 10];
			page.id[i % 10] = card.Get_string_ID();
			page.imgId[i % 10] = card.Get_string_HID();
			page.name[i % 10] = card.Get_string_Name();
			page.lv[i % 10] = card.Get_int_Level();
			page.fid[i % 10] = card.fid;
			page.star[i % 10] = (int)card.Get_enum_Quality();
		}
		return pages;
	}

	/// <summary>
	/// Puts an empty page at every key already in the table and at each key count entries need
	/// (page 0 at least). Returns the number of pages that hold entries, e.g. 0 for 0, 1 for 10, 2 for 11.
	/// </summary>
	int clearPages(Hashtable pages, int count)
	{
		int need = (count + 9) / 10;
		for (int p = 0; p < Mathf.Max(need, 1) || pages.ContainsKey(p); p++)
		{
			pages[p] = new SBagData();
		}
		return need;
	}
}
