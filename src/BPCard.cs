/// <summary>
/// Holds a card's stats as a base value plus a separate bonus for max HP, attack, defence and
/// speed, along with grid, id, image id, name, level, quality and a free value. Setters for numeric
/// stats turn negative input into 0 and write a log line. String setters ignore null or empty input
/// and keep the old value. The Get_int_Sum methods add base and bonus on each call, and
/// AdventureBuff scales its buff from those sums. Level and quality have getters only, so they can
/// be set only inside this class or its subclasses.
/// </summary>
public class BPCard
{
    protected string string_Grid;

    protected string string_ID;

    protected string string_HID;

    protected string string_Name;

    protected int int_Level;

    protected int int_MaxHp;

    protected int int_Atk;

    protected int int_Def;

    protected int int_Speed;

    /// <summary>
    /// Bonus parts of the stats. Each Sum getter adds one of these to its matching base field.
    /// </summary>
    protected int OtherMaxHp;

    protected int OtherAtk;

    protected int OtherDef;

    protected int OtherSpeed;

    protected int Value;

    protected ENUM_Quality e_Quality;

    public BPCard()
    {
    }

    public int Get_int_Atk()
    {
        return this.int_Atk;
    }

    public int Get_int_Def()
    {
        return this.int_Def;
    }

    public string Get_string_Grid()
    {
        return this.string_Grid;
    }

    public string Get_string_HID()
    {
        return this.string_HID;
    }

    public string Get_string_ID()
    {
        return this.string_ID;
    }

    public string Get_string_Name()
    {
        return this.string_Name;
    }

    public void Set_string_Grid(string aGrid)
    {
        this.string_Grid = aGrid;
    }

    public void Set_string_HID(string aImageID)
    {
        // Null or empty input leaves the previous image id in place rather than clearing it.
        if (aImageID == null || aImageID == string.Empty)
        {
            UnityEngine.Debug.Log("Set_string_HID is NUll");
            return;
        }
        this.string_HID = aImageID;
    }

    public void Set_string_Name(string aName)
    {
        // Same rule as the image id: a blank name is logged and ignored.
        if (aName == null || aName == string.Empty)
        {
            UnityEngine.Debug.Log("Set_string_Name is NUll");
            return;
        }
        this.string_Name = aName;
    }

    public void Set_int_Atk(int aAtk)
    {
        // Negative input stores 0, not the old value, so Set_int_Atk(-5) leaves int_Atk at 0
        // whatever it held before.
        if (aAtk < 0)
        {
            UnityEngine.Debug.Log("Set_int_Atk is error");
            this.int_Atk = 0;
            return;
        }
        this.int_Atk = aAtk;
    }

    public void Set_int_Def(int aDef)
    {
        if (aDef < 0)
        {
            UnityEngine.Debug.Log("Set_int_Def is error");
            this.int_Def = 0;
            return;
        }
        this.int_Def = aDef;
    }

    public void Set_int_MaxHp(int aHp)
    {
        if (aHp < 0)
        {
            UnityEngine.Debug.Log("Set_int_MaxHp is error");
            this.int_MaxHp = 0;
            return;
        }
        this.int_MaxHp = aHp;
    }

    public void Set_int_OtherAtk(int aAtk)
    {
        // Bonus setters follow the same clamp-to-zero rule as the base setters.
        if (aAtk < 0)
        {
            UnityEngine.Debug.Log("Set_int_Atk is error");
            this.OtherAtk = 0;
            return;
        }
        this.OtherAtk = aAtk;
    }

    public void Set_int_OtherDef(int aDef)
    {
        if (aDef < 0)
        {
            UnityEngine.Debug.Log("Set_int_Def is error");
            this.OtherDef = 0;
            return;
        }
        this.OtherDef = aDef;
    }

    public void Set_int_OtherMaxHp(int aHp)
    {
        if (aHp < 0)
        {
            UnityEngine.Debug.Log("Set_int_MaxHp is error");
            this.OtherMaxHp = 0;
            return;
        }
        this.OtherMaxHp = aHp;
    }

    public void Set_int_OtherSpeed(int aSpeed)
    {
        if (aSpeed < 0)
        {
            UnityEngine.Debug.Log("Set_int_SpeedLv is error");
            this.OtherSpeed = 0;
            return;
        }
        this.OtherSpeed = aSpeed;
    }

    public void Set_int_Speed(int aSpeed)
    {
        if (aSpeed < 0)
        {
            UnityEngine.Debug.Log("Set_int_Speed is error");
            this.int_Speed = 0;
            return;
        }
        this.int_Speed = aSpeed;
    }

    public ENUM_Quality Get_enum_Quality()
    {
        return this.e_Quality;
    }

    public int Get_int_Speed()
    {
        return this.int_Speed;
    }

    public int Get_int_Level()
    {
        return this.int_Level;
    }

    public int Get_int_MaxHp()
    {
        return this.int_MaxHp;
    }

    public int Get_int_OtherAtk()
    {
        return this.OtherAtk;
    }

    public int Get_int_OtherDef()
    {
        return this.OtherDef;
    }

    public int Get_int_OtherMaxHp()
    {
        return this.OtherMaxHp;
    }

    public int Get_int_OtherSpeed()
    {
        return this.OtherSpeed;
    }

    public int Get_int_SumAtk()
    {
        // Example: int_Atk 120 plus OtherAtk 30 gives 150. Both parts are non-negative when set
        // through the setters above.
        return this.int_Atk + this.OtherAtk;
    }

    public int Get_int_SumDef()
    {
        return this.int_Def + this.OtherDef;
    }

    public int Get_int_SumMaxHp()
    {
        return this.int_MaxHp + this.OtherMaxHp;
    }

    /// <summary>
    /// Speed sum, used by AdventureBuff for the speed type.
    /// </summary>
    public int Get_int_SumSpeed()
    {
        return this.int_Speed + this.OtherSpeed;
    }

    public int Get_int_Value()
    {
        return this.Value;
    }

    public void Set_int_Value(int aValue)
    {
        // Unlike the stat setters, this accepts any value, including negatives.
        this.Value = aValue;
    }
}
