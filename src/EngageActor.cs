/// <summary>
/// Plain data holder for an actor's display and stat values, with public fields only. _headId and
/// _starLevel start with fixed defaults, and every other field starts at its type's default.
/// </summary>
public class EngageActor
{
    public bool _isEngaged;
    public string _name;
    public string _Info;
    public string _codeId;
    public string _tId;
    public string _Hid;
    public string _headId = "1100411001";
    public string _starLevel = "B";
    public int _level;
    public int _exp;

    public int _expMax;
    public float _ExpMagnification;
    public int _price;

    public bool _isInArmy;//是否属于部队
    public int _startNum;

    public int _skillNum;
    public int _attri;

    public int _hp;
    public int _atk;
    public int _def;
    public int _speed;

    public int _value;
    public string _genius1;
    public string _genius2;
}
