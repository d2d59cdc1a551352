/// <summary>
/// Skill fragment that reads its display name and image ID from the skill fragment table row for
/// the given ID at construction, then exposes them and the ID read-only.
/// </summary>
public class Fragment
{
    private string id;                  // ID
    private string name;                // 名字
    private string imageId;             // 图片ID

    public Fragment(string id)
    {
        // 初始化属性，详见《PVR 角色数据协议》
        TableData data = StaticTableData.Get_SkillFragmentData_ForKey(id);
        this.id = id;
        this.name = data.Get_StrValue_ForKey("FragmentName");
        this.imageId = data.Get_StrValue_ForKey("FragmentPic");
    }

    public string Id
    {
        get
        {
            return this.id;
        }
    }

    public string Name
    {
        get
        {
            return this.name;
        }
    }

    public string ImageId
    {
        get
        {
            return this.imageId;
        }
    }
}
