/*
 * A click goes to login only once the tables are read and the Main scene has finished loading.
 */
using UnityEngine;


public class Skip : MonoBehaviour
{
	protected void OnClick()
	{
		if( StaticTableData.ReadAllFile() && LoadMain.ao.isDone )
		{
			StaticTableData.releaseBundle();

			DataManager.Get().m_nCurLoginType = 3;
			
			GameManager.Login();
		}
	}
}
