/*
 * Base for UI panels: Unity's Awake and Update forward to the OnInit and OnUpdate hooks, and Open
 * and Close toggle the whole object around OnOpen and OnClose.
 */
using UnityEngine;

//UI类基类
public class UIBase : MonoBehaviour
{
    static UIBase instance;

    //得到实例
    public static UIBase Get()
    {
        return instance;
    }

    void Awake()
    {       
        OnInit();
    }

    void Update()
    {
        OnUpdate();
    }

    //打开UI
    public void Open()
    {
        gameObject.SetActiveRecursively(true);

        OnOpen();
    }

    //关闭UI
    public void Close()
    {
        // OnClose runs while the children are still active.
        OnClose();

        gameObject.SetActiveRecursively(false);
    }

    virtual protected void OnOpen()
    {
    }
    virtual protected void OnClose()
    {
    }
    virtual protected void OnInit()
    {
    }
    virtual protected void OnUpdate()
    {
    }
}
