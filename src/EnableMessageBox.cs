/*
 * Message box toggle that finds its camera, input and the level-up and task-award panels by child
 * path, and fills those panels on request.
 */
using UnityEngine;

public class EnableMessageBox : EnableBase
{
    private Camera show;
    private UICamera input;
    private GameObject mObjLevelUp = null;
    private GameObject mObjTaskAward = null;
    /// <summary>
    /// Runs before Start, so uiType is already MessageBox when the base class registers it; a
    /// missing child path makes Find return null and this throws.
    /// </summary>
    private void Awake()
    {
        this.uiType = UiType.MessageBox;
        this.show = base.gameObject.transform.Find("Camera").camera;
        this.input = this.show.gameObject.GetComponent<UICamera>();
        this.mObjLevelUp = this.show.gameObject.transform.Find("Anchor/Panel/LevelUp").gameObject;
        this.mObjTaskAward = this.show.gameObject.transform.Find("Anchor/Panel/TaskAward").gameObject;
    }
    /// <summary>
    /// Showing also sets input to the same flag; null references are skipped.
    /// </summary>
    public override void Set_Show(bool b)
    {
        if (null != this.show)
        {
            this.show.gameObject.active = b;
		
        }
        if (null != this.input)
        {
            this.input.enabled = b;
        }
    }

    public override void Set_Input(bool b)
    {
        if (null != this.input)
        {
            this.input.enabled = b;
        }
    }

    /// <summary>
    /// Activates the level-up panel and all its children, then writes the given level text into its
    /// LblLevel label.
    /// </summary>
    public void SetLevelUp(string level)
    {
        mObjLevelUp.SetActiveRecursively(true);
        this.mObjLevelUp.transform.Find("LblLevel").GetComponent<UILabel>().text = level;
    }

    /// <summary>
    /// Activates the task-award panel and all its children.
    /// </summary>
    public void SetTaskAward()
    {
        mObjTaskAward.SetActiveRecursively(true);
    }
}
