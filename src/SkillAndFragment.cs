/*
 * Loads game data tables from a downloaded asset bundle into string dictionaries, builds skills
 * from those rows, and tracks fragment counts so that fragments can be combined into skills.
 * StaticTableData.LoadBundle starts the download, and ReadAllFile is polled until it returns true;
 * each table file becomes a dictionary of TableData sections keyed by section name. Skill and
 * SkillFormula constructors then read Dict_Skill and Dict_SkillFormula, so tables must be loaded
 * before either is built. SkillResearch is a single shared registry of SkillFormula objects that
 * routes fragment count changes and skill creation to the matching formula.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One skill built from a Skill table row. Probability, effect value and evaluation are computed on
/// each read from a base, an increment and the current level, so changing the level updates them at
/// once. Cast count is the only value used up in play.
/// </summary>
public class Skill {
	// 技能释放时刻
	public enum CastMomentType {
		None = 0,						// 无
		BattleBeginning = 1,			// 战斗开始前
		BeforeCasting = 2,				// 技能释放前
		DuringCasting = 3,				// 技能释放中
		AfterCasting = 4,				// 技能释放后
		DuringAcception = 5,			// 技能承受中
		AfterAcception = 6,				// 技能承受后
		Dying = 7						// 死亡时
	}
	// 技能释放条件
	public enum CastConditionType {
		None = 0,						// 无
		c1 = 1,							// 1、自己连击数达到多少；2、对方连击数达到多少
		c2 = 2,							// 1、自己气势达到多少时;2、对方气势达到多少时
		HPLessThan90percent = 3,					// 1、自己生命低于容量的百分之多少时；2、对方生命低于容量的百分之多少时
		c4 = 4,							// 无参数
		c5 = 5,
		c6 = 6
	}
	// 技能效果类型
	public enum EffectType {
		Damage = 101,					// 伤害
		Combo = 102,					// 连击
		Blank0 = 103,					// 无
		Heal = 104,						// 治疗
		Blank1 = 105,					// 无
		HurtBack = 106,					// 反伤
		AvoidDamage = 107,				// 减伤
		HPExtract = 108,				// 生命偷取
		Blank2 = 109,					// 无
		Dodge = 110,					// 闪避
		Revive = 111,					// 重生
		ClearSelf = 112,				// 己方清除
		Rebound = 113,					// 弹射
		Blank3 = 114,					// 无
		StrikeBack = 115,				// 反击
		SelfBlow = 116,					// 自爆
		HPExchange = 117,				// 生命转移
		Blank4 = 118,					// 无
		Simulate = 119,					// 幻术
		Blank5 = 120,					// 无
		Blank6 = 121,					// 无
		DecreaseHP = 122,				// 自损
		ClearOpponent = 123				// 对方清除
	}
	// 技能作用对象
	public enum TargetType {
		None = 0,						// 无
		Me = 1,							// 自己
		Opponent = 2					// 对方
	}
	
	private string uid;						// uid
	private string id;						// ID
	private string name;					// 名称
	private string imageId;					// 图片ID
	private string animationId;				// 动画ID
	private int quality;					// 品质
	private CastMomentType castMoment;		// 技能释放时刻
	/// <summary>
	/// Held as a fraction: the table integer divided by 100.
	/// </summary>
	private float castProbabilityBase;		// 技能释放概率基础值
	private float castProbabilityIncrement;	// 技能释放概率成长值
	private CastConditionType castCondition;// 技能释放条件
	/// <summary>
	/// Any negative value is treated as unlimited by Use, not only -1.
	/// </summary>
	private int allowTimes;					// 允许次数（-1表示无限制）
	private bool canTriggerPassiveSkill;	// 是否可触发被动技能
	private EffectType effect;				// 技能效果类型
	private float effectValueBase;			// 技能效果值基础值
	private float effectValueIncrement;		// 技能效果值成长值
	private string buffId;					// buff ID
	private TargetType buffTarget;			// buff与技能效果对象相同
	private int evaluationBase;				// 评价基础值
	private int evaluationIncrement;		// 评价成长值
	
	/// <summary>
	/// Never assigned here; the Evaluation property computes its value from evaluationBase and
	/// evaluationIncrement.
	/// </summary>
	private int evaluation;					// 评价值
	private int level;						// 技能等级
	private int relationIndex;				// 卡牌关系序数
	
	// 构造方法
	public Skill(string uid, string id, int level) {
		// 获取技能数据
		TableData skillData = StaticTableData.Get_SkillData_ForKey(id);
		
		// 初始化数据
		this.uid = uid;
		// Get_SkillData_ForKey indexes Dict_Skill directly, so an unknown id throws
		// KeyNotFoundException before any field is set.
		this.id = id;
		this.level = level;
		name = skillData.Get_StrValue_ForKey("Name");
		imageId = skillData.Get_StrValue_ForKey("CardID");
		animationId = skillData.Get_StrValue_ForKey("EffectID");
		// A missing column logs a message and yields null, and Convert.ToInt32 turns a null string
		// into 0, so absent numeric columns become 0 rather than failing.
		quality = Convert.ToInt32(skillData.Get_StrValue_ForKey("Quality"));
		// Table integers are cast to the enums without a range check, so a value with no named
		// member is kept as is.
		castMoment = (CastMomentType)Convert.ToInt32(skillData.Get_StrValue_ForKey("Moment"));
		// Percent in the table becomes a fraction: "30" gives 0.3. Integer conversion runs first,
		// so the table must hold whole numbers.
		castProbabilityBase = Convert.ToInt32(skillData.Get_StrValue_ForKey("Probability")) / (float)100;
		castProbabilityIncrement = Convert.ToInt32(skillData.Get_StrValue_ForKey("ProbabilityAdd")) / (float)100;
		castCondition = (CastConditionType)Convert.ToInt32(skillData.Get_StrValue_ForKey("Condition"));
		allowTimes = Convert.ToInt32(skillData.Get_StrValue_ForKey("Limit"));
		// Only the exact string "1" enables the flag; anything else, including a missing column,
		// leaves it false.
		canTriggerPassiveSkill = skillData.Get_StrValue_ForKey("Trigger") == "1";
		effect = (EffectType)Convert.ToInt32(skillData.Get_StrValue_ForKey("EffectNumber"));
		effectValueBase = Convert.ToInt32(skillData.Get_StrValue_ForKey("EffectValue")) / (float)100;
		effectValueIncrement = Convert.ToInt32(skillData.Get_StrValue_ForKey("EffectValueAdd")) / (float)100;
		buffId = skillData.Get_StrValue_ForKey("BuffID");
		buffTarget = (TargetType)Convert.ToInt32(skillData.Get_StrValue_ForKey("BuffTarget"));
		evaluationBase = Convert.ToInt32(skillData.Get_StrValue_ForKey("SkillValue"));
		evaluationIncrement = Convert.ToInt32(skillData.Get_StrValue_ForKey("SkillValueAdd"));
	}

	// 以下是各个属性的访问函数

	public string UId {
		get {
			return uid;
		}
	}

	public string Id {
		get {
			return id;
		}
	}

	public string Name {
		get {
			return name;
		}
	}

	public string ImageId {
		get {
			return imageId;
		}
	}

	public string AnimationId {
		get {
			return animationId;
		}
	}

	public int Quality {
		get {
			return quality;
		}
	}

	public CastMomentType CastMoment {
		get {
			return castMoment;
		}
	}

	/// <summary>
	/// Level 1 gives the base alone. With base 0.3, increment 0.05 and level 3: 0.3 + 0.05 * 2 =
	/// 0.4. No upper bound is applied, so high levels can pass 1.0.
	/// </summary>
	public float CastProbability {
		get {
			return castProbabilityBase + castProbabilityIncrement * (level - 1);
		}
	}
	
	public CastConditionType CastCondition {
		get {
			return castCondition;
		}
	}
	
	public int AllowTimes {
		get {
			return allowTimes;
		}
	}
	
	public bool CanTriggerPassiveSkill {
		get {
			return canTriggerPassiveSkill;
		}
	}
	
	public EffectType Effect {
		get {
			return effect;
		}
	}
	
	/// <summary>
	/// Same base-plus-growth rule as CastProbability, with both parts already divided by 100.
	/// </summary>
	public float EffectValue {
		get {
			return effectValueBase + effectValueIncrement * (level - 1);
		}
	}
	
	public string BuffId {
		get {
			return buffId;
		}
	}

	public TargetType BuffTarget {
		get {
			return buffTarget;
		}
	}
	
	/// <summary>
	/// Integer version of the growth rule: base 10, increment 4, level 5 gives 10 + 4 * 4 = 26.
	/// </summary>
	public int Evaluation {
		get {
			return evaluationBase + evaluationIncrement * (level - 1);
		}
	}

	public int Level {
		get {
			return level;
		}
	}
	
	/// <summary>
	/// Not set by the constructor or by Clone, so it stays 0 until a caller assigns it.
	/// </summary>
	public int RelationIndex {
		get {
			return relationIndex;
		}
		set {
			relationIndex = value;
		}
	}

	// 克隆一个相同等级的同款技能
	public Skill Clone() {
		// Builds a fresh Skill from the table with the current level, so the copy starts with the
		// table's full allowTimes rather than the remaining count, and relationIndex is reset to
		// 0.
		return new Skill(uid, id, level);
	}

	// 设置技能等级
	public void SetLevel(int level) {
		// No range check; a level of 0 makes every growth term subtract one increment from the
		// base.
		this.level = level;
	}

	// 技能升级（目前只用于调试）
	public void LevelUp(int count) {
		this.level += count;
	}
	
	// 使用一次此技能，成功返回true，失败返回false；
	public bool Use() {
		// Positive counts are spent one per call (2 gives true, true, then false); negative counts
		// always succeed and never change; zero always fails.
		if(allowTimes > 0) {
			allowTimes--;
			return true;
		} else if(allowTimes < 0) {
			return true;
		} else {
			return false;
		}
	}

}

/// <summary>
/// A recipe for one skill: a fixed list of fragment kinds from the SkillFormula table and one
/// owned-count per kind. A skill can be created once every count is at least 1, and creating it
/// spends one of each.
/// </summary>
public class SkillFormula {
	// 每个 Skill 的碎片最大数量
	private const int FRAGMENT_COUNT_MAX = 99;

	private Skill skill;				// 技能
	/// <summary>
	/// Index i of fragments and of fragmentCounters describe the same kind; the two arrays have
	/// equal length and order.
	/// </summary>
	private Fragment[] fragments;		// 碎片数组
	private int[] fragmentCounters;		// 碎片计数器数组

	// 构造方法
	public SkillFormula(string skillId) {
		// 生成技能实例
		skill = new Skill("0", skillId, 1);
		
		// 获取技能配方数据
		TableData skillFormulaData = StaticTableData.Get_SkillFormulaData_ForKey(skillId);
		
		// 生成碎片数组
		fragments = new Fragment[Convert.ToInt32(skillFormulaData.Get_StrValue_ForKey("FragmentNum"))];
		// Counts start at zero, so a new formula never qualifies until fragments are added.
		fragmentCounters = new int[fragments.Length];
		for(int i = 0; i < fragments.Length; i++) {
			// Fragment ids sit in numbered columns starting at 1: FragmentNum "3" reads
			// FragmentID1, FragmentID2 and FragmentID3.
			fragments[i] = new Fragment(skillFormulaData.Get_StrValue_ForKey("FragmentID" + (i + 1)));
		}
	}

	// 获取技能
	public Skill GetSkill() {
		return skill;
	}

	// 获取碎片种类
	public int GetFragmentKind() {
		// fragments is always assigned by the constructor; 0 signals a recipe with no fragment
		// kinds, which AddSkillFormula rejects.
		if(fragments != null) {
			return fragments.Length;
		} else {
			return 0;
		}
	}

	// 按序数获取碎片
	public Fragment GetFragment(int index) {
		// Out-of-range indexes yield null instead of throwing.
		if(index >= 0 && index < fragments.Length) {
			return fragments[index];
		} else {
			return null;
		}
	}
	
	// 按碎片id获取碎片
	public Fragment GetFragment(string FragmentId) {
		// Returns the first matching kind; if an id appears twice, later entries are never reached
		// by id.
		foreach(Fragment fragment in fragments) {
			if(fragment.Id == FragmentId) {
				return fragment;
			}
		}
		return null;
	}

	// 按序数获取碎片计数器的值
	public int GetFragmentCount(int index) {
		// -1 marks an unknown index, since a real count is never below 0.
		if(index >= 0 && index < fragmentCounters.Length) {
			return fragmentCounters[index];
		} else {
			return -1;
		}
	}
	
	// 按碎片id获取碎片计数器的值
	public int GetFragmentCount(string fragmentId) {
		// Matches by id, so the result is the count of the first kind with that id.
		for(int i = 0; i < fragments.Length; i++) {
			if(fragments[i].Id == fragmentId) {
				return fragmentCounters[i];
			}
		}
		return -1;
	}
	
	// 按碎片实例获取碎片计数器的值
	public int GetFragmentCount(Fragment fragment) {
		// Matches by reference, not by id; an equal but separate Fragment object is not found.
		for(int i = 0; i < fragments.Length; i++) {
			if(fragments[i] == fragment) {
				return fragmentCounters[i];
			}
		}
		return -1;
	}
	
	// 按序数改变碎片计数器的值
	public bool ChangeFragmentCount(int index, int countChange) {
		if(index >= 0 && index < fragmentCounters.Length) {
			// A change that would go below zero is refused and the count is left untouched: count
			// 2 with -3 returns false.
			if(fragmentCounters[index] + countChange < 0) {
				return false;
			}
			fragmentCounters[index] += countChange;
			// Increases are clamped rather than refused: count 95 with +10 becomes 99 and still
			// returns true, so the excess is lost.
			if(fragmentCounters[index] > FRAGMENT_COUNT_MAX) {
				fragmentCounters[index] = FRAGMENT_COUNT_MAX;
			}
			return true;
		} else {
			return false;
		}
	}
	
	// 按碎片id改变碎片计数器的值
	public bool ChangeFragmentCount(string fragmentId, int countChange) {
		for(int i = 0; i < fragments.Length; i++) {
			if(fragments[i].Id == fragmentId) {
				// Same refuse-below-zero and clamp-at-99 rules as the index overload, applied to
				// the first kind with this id.
				if(fragmentCounters[i] + countChange < 0) {
					return false;
				}
				fragmentCounters[i] += countChange;
				if(fragmentCounters[i] > FRAGMENT_COUNT_MAX) {
					fragmentCounters[i] = FRAGMENT_COUNT_MAX;
				}
				return true;
			}
		}
		return false;
	}
	
	// 按碎片实例改变碎片计数器的值
	public bool ChangeFragmentCount(Fragment fragment, int countChange) {
		for(int i = 0; i < fragments.Length; i++) {
			if(fragments[i] == fragment) {
				// Same rules as the index overload, applied to the kind held by this exact
				// reference.
				if(fragmentCounters[i] + countChange < 0) {
					return false;
				}
				fragmentCounters[i] += countChange;
				if(fragmentCounters[i] > FRAGMENT_COUNT_MAX) {
					fragmentCounters[i] = FRAGMENT_COUNT_MAX;
				}
				return true;
			}
		}
		return false;
	}
	
	// 判断某个碎片是否存在
	public bool IsFragmentExist(string fragmentId) {
		// 判断碎片是否存在
		foreach(Fragment fragment in fragments) {
			if(fragment.Id == fragmentId) {
				return true;
			}
		}
		return false;
	}
	
	// 判断某个碎片是否存在
	public bool IsFragmentExist(Fragment fragment) {
		// 判断碎片是否存在
		foreach(Fragment _fragment in fragments){
			if(_fragment == fragment) {
				return true;
			}
		}
		return false;
	}

	// 判断是否满足技能产生条件
	public bool IsSkillCreationQualified() {
		// 判断每个碎片是否有剩余
		foreach(int count in fragmentCounters) {
			// Every kind needs at least one fragment; an empty fragment list passes this test
			// because the loop never runs.
			if(count <= 0) {
				return false;
			}
		}
		return true;
	}

	// 生成技能并返回，若不满足技能产生条件，则返回null
	public Skill CreateSkill() {
		// 判断是否满足技能产生条件
		if(IsSkillCreationQualified()) {
			// 扣除碎片
			for(int i = 0; i < fragmentCounters.Length; i++) {
				// Spends exactly one of each kind, which IsSkillCreationQualified has just shown
				// is available, so no count goes negative.
				fragmentCounters[i]--;
			}
			// 返回相同等级的同款技能
			return skill.Clone();
		}
		return null;
	}
	
	
} // public class SkillFormula {

/// <summary>
/// Shared registry of SkillFormula objects, unique by skill Id, kept in insertion order. Its
/// lookup-based IsSkillCreationQualified and CreateSkill overloads call the found formula directly,
/// so the skill must already be registered or a NullReferenceException follows.
/// </summary>
public class SkillResearch {
	/// <summary>
	/// Created on the first GetInstance call and kept for the rest of the run.
	/// </summary>
	private static SkillResearch instance;		// 当前对象
	/// <summary>
	/// Untyped list; every entry is added through AddSkillFormula, so casts to SkillFormula hold.
	/// </summary>
	private ArrayList skillFormulas;	// 技能合成配方数组
	
	// 私有构造方法
	private SkillResearch() {
		skillFormulas = new ArrayList();
	}
	
	// 获取实例
	public static SkillResearch GetInstance() {		
		// Lazy creation: the instance exists only after the first call.
		if(instance == null) {
			instance = new SkillResearch();
		}
		return instance;
	}

	// 以下是操控 List 的一系列方法
	
	// 新增SkillFormula
	public bool AddSkillFormula(SkillFormula skillFormula) {
		// 若技能为null，或碎片设置错误，或该技能配方已存在，则不执行新增操作
		if(skillFormula.GetSkill() == null ||
		   skillFormula.GetFragmentKind() == 0 ||
		   GetSkillFormula(skillFormula.GetSkill().Id) != null) {
			// Duplicates are detected by skill Id, so a second formula for the same skill is
			// refused even if it is a different object.
			return false;
		}
		// 执行新增操作
		skillFormulas.Add(skillFormula);
		return true;
	}

	// 删除所有SkillFormula
	public void Clear() {
		skillFormulas.Clear();
	}

	// 按序数删除一个SkillFormula
	public bool RemoveSkillFormula(int index) {
		// 若序数越界，则不执行删除操作
		if(index < 0 || index >= skillFormulas.Count) {
			// Indexes follow insertion order, and removing one shifts every later index down by
			// one.
			return false;
		}
		// 执行删除操作
		skillFormulas.RemoveAt(index);
		return true;
	}
	
	// 按技能ID删除一个SkillFormula
	public bool RemoveSkillFormula(string skillId) {
		// 循环loop读取所有SkillFormula
		foreach(SkillFormula _skillFormula in skillFormulas) {
			// 若找到要删除的SkillFormula
			if(_skillFormula.GetSkill().Id == skillId) {
				// 执行删除操作
				skillFormulas.Remove(_skillFormula);
				// Returning right after Remove ends the enumeration before the changed list is
				// read again.
				return true;
			}
		}
		return false;
	}

	// 按Skill实例删除一个SkillFormula
	public bool RemoveSkillFormula(Skill skill) {
		// 循环loop读取所有SkillFormula
		foreach(SkillFormula _skillFormula in skillFormulas) {
			// 若找到要删除的SkillFormula
			if(_skillFormula.GetSkill() == skill) {
				// 执行删除操作
				skillFormulas.Remove(_skillFormula);
				return true;
			}
		}
		return false;
	}
	
	// 按SkillFormula实例删除一个SkillFormula
	public bool RemoveSkillFormula(SkillFormula skillFormula) {
		// 若找到要删除的SkillFormula
		if(skillFormulas.Contains(skillFormula)) {
			// 执行删除操作
			skillFormulas.Remove(skillFormula);
			// Contains and Remove both compare by reference here, since SkillFormula does not
			// override Equals.
			return true;
		}
		return false;
	}
	
	// 获取SkillFormula数量
	public int GetSkillFormulaCount() {
		return skillFormulas.Count;
	}
	
	// 按序数获取SkillFormula
	public SkillFormula GetSkillFormula(int index) {
		// 若序数越界，则返回空
		if(index < 0 || index >= skillFormulas.Count) {
			// Null for a bad index, matching the other lookups, which also return null when
			// nothing is found.
			return null;
		}
		// 按序数返回SkillFormula
		return skillFormulas[index] as SkillFormula;
	}

	// 按技能Id获取SkillFormula，若没有找到相符的结果，则返回空
	public SkillFormula GetSkillFormula(string skillId) {
		// Skill Ids are unique in the list because AddSkillFormula refuses duplicates, so the
		// first match is the only one.
		foreach(SkillFormula _skillFormula in skillFormulas) {
			if(_skillFormula.GetSkill().Id == skillId) {
				return _skillFormula;
			}
		}
		return null;
	}
	
	// 按技能实例获取SkillFormula，若没有找到相符的结果，则返回空
	public SkillFormula GetSkillFormula(Skill skill) {
		foreach(SkillFormula _skillFormula in skillFormulas) {
			if(_skillFormula.GetSkill() == skill) {
				return _skillFormula;
			}
		}
		return null;
	}

	// 按碎片Id改变碎片计数器的值，若操作成功则返回true，反之返回false
	public bool ChangeFragmentCount(string fragmentId, int count) {
		// 调整SkillResearch中专属于发生改变的碎片
		foreach(SkillFormula skillFormula in skillFormulas) {
			// 当调整成功时，返回true
			if(skillFormula.ChangeFragmentCount(fragmentId, count)) {
				// Only the first formula, in insertion order, that holds the fragment and accepts
				// the change is altered. A formula that holds it but would drop below zero returns
				// false, so the search moves on to the next one.
				return true;
			}
		}
		
		return false;		
	}
	
	// 按碎片实例改变碎片计数器的值，若操作成功则返回true，反之返回false
	public bool ChangeFragmentCount(Fragment fragment, int count) {
		// 调整SkillResearch中专属于发生改变的碎片
		foreach(SkillFormula skillFormula in skillFormulas) {
			// 当调整成功时，返回true
			if(skillFormula.ChangeFragmentCount(fragment, count)) {
				return true;
			}
		}

		return false;
	}

	// 按技能Id判断是否满足技能产生条件
	public bool IsSkillCreationQualified(string skillId) {
		// 查找SkillFormula并判断
		return GetSkillFormula(skillId).IsSkillCreationQualified();
	}
	
	// 按技能实例判断是否满足技能产生条件
	public bool IsSkillCreationQualified(Skill skill) {
		// 查找SkillFormula并判断
		return GetSkillFormula(skill).IsSkillCreationQualified();
	}

	// 按技能Id生成技能
	public Skill CreateSkill(string skillId) {
		// 查找SkillFormula并生成技能
		return GetSkillFormula(skillId).CreateSkill();
	}
	
	// 按技能实例生成技能
	public Skill CreateSkill(Skill skill) {
		// 查找SkillFormula并生成技能
		return GetSkillFormula(skill).CreateSkill();
	}

} // public class SkillResearch {


/// <summary>
/// One section of a table file: its key=value lines held as strings.
/// </summary>
public class TableData
{ // public class TabelData 译: 表数据

	private System.Collections.Generic.Dictionary<string, string> Dict_TableData = new System.Collections.Generic.Dictionary<string, string>();

	public void AddData(string aKey, string aValue)
	{
		// Dictionary.Add throws ArgumentException on a repeated key, so a section with the same
		// key twice stops the parse.
		Dict_TableData.Add(aKey, aValue);
	}

	public string Get_StrValue_ForKey(string aKey)
	{
		string aValue;
		// Unknown keys log a message and return null instead of throwing; callers that convert the
		// result get 0 for numbers.
		if (Dict_TableData.TryGetValue(aKey, out aValue))
			return aValue;
		UnityEngine.Debug.Log("TableData| Get_StrValue_ForKey(string aKey) this key is error  Value is null");
		return null;

	}

	public int Get_DataCount()
	{
		return Dict_TableData.Count;
	}

}

/// <summary>
/// Global store of every loaded table, each a dictionary from section name to TableData, plus the
/// word list read from the "abuse" file. All tables come from one asset bundle held in resTable.
/// </summary>
public static class StaticTableData
{

	/// <summary>
	/// Each stays null until ReadAllFile loads it; the lookup methods index these directly.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Task1;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Task2;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Task3;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Task4;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_MainTask;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Buff;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Equip;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_EquipSuit;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Role;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Skill;

	public static System.Collections.Generic.Dictionary<string, TableData> Dict_SkillDesc;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_SkillEffect;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_SkillFormula;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_SkillFragment;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Tips;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Item;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Fate;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Map;

	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Config;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_LoginRoleS;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Exp;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_VIP;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_Activity;
	public static System.Collections.Generic.Dictionary<string, TableData> Dict_ActivityPart;

    /// <summary>
    /// Pending or finished download of the table bundle; null before LoadBundle and after
    /// releaseBundle.
    /// </summary>
    public static UnityEngine.WWW resTable;
	/// <summary>
	/// Lines are appended on each read, so the list is read only while it is empty.
	/// </summary>
	public static System.Collections.ArrayList AbuseTxtList = new System.Collections.ArrayList();//敏感字列表

	/// <summary>
	/// Parses INI-style text: "[name]" opens a section, and each later non-empty line is a
	/// key=value pair for it. Parsing stops at the end of the array or at the first null entry.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, TableData> ReadFile (string[] txt)
	{
		System.Collections.Generic.Dictionary<string, TableData> tempTable = new System.Collections.Generic.Dictionary<string, TableData>();
		int i = 0;
		// Empty until the first header, so any key lines before it are collected and then
		// discarded when that header arrives.
		string StrFrist = string.Empty; //Frist是节点
		TableData tempTableData = new TableData();
		while (i < txt.Length && txt[i] != null)
		{         
			if (txt[i] != string.Empty)
			{
				if (txt[i].StartsWith("["))               //如果是节点的话
				{
					// Sections without key lines are dropped instead of stored empty.
					if (StrFrist != string.Empty && tempTableData.Get_DataCount() > 0)
					{
						tempTable.Add(StrFrist, tempTableData);
					}
					// Name is the text between the first '[' and the first ']': "[1001]" gives
					// "1001".
					int j = txt[i].IndexOf('[') + 1;      //替换掉节点里面的[]符号

					int v = txt[i].IndexOf(']');
					StrFrist = txt[i].Substring(j, v - j);
					tempTableData = new TableData();
				}
				else          //否则计算出其相等的值
				{
					// Only the parts before and after the first '=' are used: "a=b=c" stores key
					// "a" with value "b". No whitespace is trimmed.
					string[] Keys = txt[i].Split('=');   //并以=为分隔符分隔始末值
					tempTableData.AddData(Keys[0], Keys[1]);    //根据始末添加
				}
			}
			i++;
		}
		// The last section has no following header, so it is stored here after the loop.
		if (StrFrist != string.Empty && tempTableData.Get_DataCount() > 0)
		{
			tempTable.Add(StrFrist, tempTableData);

		}
		return tempTable;
	}

	public static System.Collections.Generic.Dictionary<string, TableData> ReadFile(string name)
	{
		// Asset lookup needs resTable to have finished downloading; ReadAllFile checks that before
		// calling.
		UnityEngine.TextAsset table = (resTable.assetBundle.Load (name)) as UnityEngine.TextAsset;
		if(table == null)
		{ 
			return null; 
		}
		// Splitting on '\n' and '\r' separately turns each "\r\n" into an extra empty entry, which
		// the parser skips.
		string[] filecont = table.text.Split(new char[] { '\n', '\r' });
		return ReadFile(filecont);
	}

	public static void ReadAbuseFile(string name)
	{
		UnityEngine.TextAsset table = (resTable.assetBundle.Load (name)) as UnityEngine.TextAsset;
		if(table == null)
		{
			return;
		}
		string[] AbuseText;
		// Splits only on the two-character "\r\n" sequence, so lines ended by a bare '\n' stay
		// joined.
		System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("\r\n");
		AbuseText=re.Split(table.text);


		foreach (string str in AbuseText)
		{
			// Blank entries, such as one after a trailing line break, are not added.
			if (str != string.Empty)
				AbuseTxtList.Add(str);
		}
	}

	public static void LoadBundle()
	{
		// Starts an asynchronous download and replaces any earlier one; ReadAllFile reports when
		// it is usable.
		resTable = new UnityEngine.WWW("http://res.example/android/uc/10601/tables.unity3d");
    }
	public static void releaseBundle()
	{
		if (resTable != null)
		{
			// Unload(false) frees the bundle but keeps assets already loaded from it; parsed
			// tables live in the dictionaries and are unaffected.
			resTable.assetBundle.Unload(false);
			resTable = null;
		}
	}
	public static bool ReadAllFile()
	{
		// Polling entry point: returns false until the download is done, so callers repeat it.
		if (resTable == null || !resTable.isDone)
		{
			return false;
		}
		// A failed download is started again, so the tables load once the bundle can be fetched.
		if (resTable.error != null)
		{
			LoadBundle();
			return false;
		}
		// Each table is read only while its dictionary is null, so a repeated call reloads only
		// tables that earlier came back null.
		if (Dict_Role == null)
		{
			Dict_Role = ReadFile("RoleDes");
		}

		if (Dict_Equip == null)
		{
			Dict_Equip = ReadFile("EquipDes");
		}
		if (Dict_EquipSuit == null)
		{
			Dict_EquipSuit = ReadFile("SuitDes");
		}
		if (Dict_Buff == null)
		{
			Dict_Buff = ReadFile("Buff");
		}
		if (Dict_Skill == null)
		{
			Dict_Skill = ReadFile("Skill");
		}
		if (Dict_SkillDesc == null)
		{
			Dict_SkillDesc = ReadFile("SkillDescription");
		}
		if (Dict_SkillEffect == null)
		{
			Dict_SkillEffect = ReadFile("Effect");
		}
		if (Dict_SkillFormula == null)
		{
			Dict_SkillFormula = ReadFile("SkillFormulaDes");
		}
		if (Dict_SkillFragment == null)
		{
			Dict_SkillFragment = ReadFile("SkillFragment");
		}
		if (Dict_Item == null)
		{
			Dict_Item = ReadFile("Item");
		}
		if (Dict_Task1 == null)
		{
			Dict_Task1 = ReadFile("Task1");
		}
		if (Dict_Task2 == null)
		{
			Dict_Task2 = ReadFile("Task2");
		}
		if (Dict_Task3 == null)
		{
			Dict_Task3 = ReadFile("Task3");
		}
		if (Dict_MainTask == null)
		{
			Dict_MainTask = ReadFile("MainTask");
		}
		if (Dict_Tips == null)
		{
			Dict_Tips = ReadFile("Tips");
		}
		if (Dict_Fate == null)
		{
			Dict_Fate = ReadFile("Fate");
		}
		if (Dict_Map == null)
		{
			Dict_Map = ReadFile("MapDescribe");
		}
		if (Dict_Config == null)
		{
			Dict_Config = ReadFile("GameConfig");
		}
		if (Dict_LoginRoleS == null)
		{
			Dict_LoginRoleS = ReadFile("LoginRole");
		}

		if (Dict_Exp == null)
		{
			Dict_Exp = ReadFile("RoleExperienceDes");
		}

		if (Dict_VIP == null)
		{
			Dict_VIP = ReadFile("VIPDes");
		}
		if (Dict_Activity == null)
		{
			Dict_Activity = ReadFile("ActivityControlDes");
		}
		if (Dict_ActivityPart == null)
		{
			Dict_ActivityPart = ReadFile("ActivitySpecializedDes");
		}

		// Covers both a null list and one still empty after an earlier attempt.
		if (AbuseTxtList == null || AbuseTxtList.Count == 0)
		{
			if (AbuseTxtList == null)
			{
				AbuseTxtList = new System.Collections.ArrayList();
			}
			ReadAbuseFile("abuse");
		}

		// True once the bundle is read without error, even if some tables came back null because
		// their asset was absent.
		return true;
	}

	public static TableData Get_Item_ForKey(string aKey)
	{
		// Direct indexing: an unknown key throws KeyNotFoundException, as in every accessor below
		// except Get_SkillEffectData_ForKey.
		return Dict_Item[aKey];
	}

	public static TableData Get_BuffData_ForKey(string aKey)
	{
		return Dict_Buff[aKey];
	}

	public static TableData Get_EquipData_ForKey(string aKey)
	{
		return Dict_Equip[aKey];
	}

	public static TableData Get_EquipSuitData_ForKey(string aKey)
	{
		return Dict_EquipSuit[aKey];
	}



	public static TableData Get_SkillData_ForKey(string aKey)
	{
		return Dict_Skill[aKey];
	}

	public static TableData Get_SkillDesc_ForKey(string aKey)
	{
		return Dict_SkillDesc[aKey];
	}

	public static TableData Get_SkillEffectData_ForKey(string aKey)
	{
		// The one accessor that checks first and returns null for an unknown key.
		if (Dict_SkillEffect.ContainsKey(aKey))
		{
			return Dict_SkillEffect[aKey];
		}
		else
		{
			return null;
		}
	}

	public static TableData Get_SkillFormulaData_ForKey(string aKey)
	{
		return Dict_SkillFormula[aKey];
	}

	public static TableData Get_SkillFragmentData_ForKey(string aKey)
	{
		return Dict_SkillFragment[aKey];
	}

	public static TableData Get_RoleData_ForKey(string aKey)
	{
		return Dict_Role[aKey];
	}

	public static TableData Get_FateData_ForKey(string aKey)
	{
		return Dict_Fate[aKey];
	}

	public static TableData Get_MapData_ForKey(string aKey)
	{
		return Dict_Map[aKey];
	}

	public static TableData Get_Config_ForKey(string aKey)
	{
		return Dict_Config[aKey];
	}

	public static TableData Get_LoginRoles_ForKey(string aKey)
	{
		return Dict_LoginRoleS[aKey];
	}

	public static TableData Get_VIP_ForKey(string aKey)
	{
		return Dict_VIP[aKey];
	}

	public static TableData Get_Activity_ForKey(string aKey)
	{
		return Dict_Activity[aKey];
	}
	public static TableData Get_ActivityPart_ForKey(string aKey)
	{
		return Dict_ActivityPart[aKey];
	}

	public static System.Collections.ArrayList GetAllSkillID()
	{
		// Copies the skill ids in dictionary order into a new list, so changing the list does not
		// affect Dict_Skill.
		System.Collections.Generic.Dictionary<string, TableData>.KeyCollection kc = Dict_Skill.Keys;
		System.Collections.ArrayList aSkillID = new System.Collections.ArrayList();
		int i = 0;
		foreach (string str in kc)
		{
			aSkillID.Add(str);
			i++;
		}
		aSkillID.TrimToSize();
		return aSkillID;
	}

	public static TableData getTaskTable(string aKey)
	{

		// Routes by id prefix: "100..." reads the main task table, and "110..." is routed by its
		// first seven characters. Keys shorter than those prefixes make Substring throw
		// ArgumentOutOfRangeException.
		if (aKey.Substring(0, 3) == "100")
		{//主线任务
			return Dict_MainTask[aKey];
		}
		else if (aKey.Substring(0, 3) == "110")
		{
			//任务的第一个分类
			string code2 = aKey.Substring(0, 7);
			// For example "1107102xx" selects Dict_Task2; any other seven-character prefix falls
			// through to null.
			switch (code2)
			{
				case "1107101":
					return Dict_Task1[aKey];
				case "1107102":
					return Dict_Task2[aKey];
				case "1107103":
					return Dict_Task3[aKey];
			}

		}
		// Reached for any prefix other than "100", and for "110" ids without a listed
		// seven-character code.
		return null;

	}

	public static string GetTips(string sss)
	{
		return Dict_Tips[sss].Get_StrValue_ForKey("Content");
	}

	public static string GetTips(int sss)
	{
		// Tip ids are stored as strings, so the number is converted before lookup: 12 looks up
		// "12".
		return Dict_Tips[sss.ToString()].Get_StrValue_ForKey("Content");
	}

	public static int GetExpBase(int level)
	{
		// Exp rows are keyed by level as a string; "Exp" holds the per-level value and "TotalExp"
		// the running total.
		return Convert.ToInt32(StaticTableData.Dict_Exp[level.ToString()].Get_StrValue_ForKey("Exp"));
	}

	public static int GetExpTotal(int level)
	{
		return Convert.ToInt32(StaticTableData.Dict_Exp[level.ToString()].Get_StrValue_ForKey("TotalExp"));
	}
}

#region 数据结构
/// <summary>
/// Plain data holder with public fields for one equipment entry; it has no behaviour.
/// </summary>
public class EquipData
       {
           public string string_Grid;
           public string EquipID;

           public string string_Hid;
           public ENUM_Quality	e_Quality;
           public ENUM_Equip_Category e_Category;
           public int			int_Level;
           public int fid;
           public int fpos;
           public int Value;
       }
#endregion
