using UnityEngine;

public class LoadMain : MonoBehaviour {
	
	public GameObject objLoading;

	public GameObject objPreface;

	private bool isLoaded = false;
	public static AsyncOperation ao;

	// Use this for initialization
	void Start () {
		
		StaticTableData.LoadBundle();
	}
	
	// Update is called once per frame
	void Update () {
		
		// ReadAllFile is polled each frame until it reports done; the Main scene then loads
		// additively, once only.
		if( !isLoaded )
		{
			if( StaticTableData.ReadAllFile() )
			{
				ResData.Load();

				ao = Application.LoadLevelAdditiveAsync("Main");

				isLoaded = true;
			}
		}
	}
}
