/// <summary>
/// Panel numbers: UIRoleInfo a key of ActorUIManager.mPanelList, EnableMessageBox an index of
/// GameManager.m_Ui (UiType.MessageBox).
/// </summary>
public class PanelID
{
	public const int UIRoleInfo = 0;
	public const int EnableMessageBox = (int)UiType.MessageBox;
}
