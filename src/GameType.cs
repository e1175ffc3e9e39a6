/*
 * Turns a tap or click on this text into a game-type choice and loads the scene in goTo, checking
 * touches and the mouse against Fire1 each frame.
 */
using UnityEngine;

public class GameType : MonoBehaviour {

	public GameManager.GameType gameType;
	public string goTo;
	
	public GameObject[] activeMenu;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		for (var i = 0; i < Input.touchCount; i++) 
		{
			if(guiText.HitTest(Input.GetTouch(i).position) && guiText.gameObject.activeInHierarchy)
			{ 
				if(Input.GetButtonDown("Fire1"))
				{
					nav();
				}
			}
		}
		
		if(guiText.HitTest(Input.mousePosition) && guiText.gameObject.activeInHierarchy)
		{ 
			if(Input.GetButtonDown("Fire1"))
			{
				nav();
			}
		}
	}
	
	private void nav()
	{
		// Input in the first half second after load, or while any activeMenu object is active, is
		// ignored.
		if(Time.timeSinceLevelLoad > 0.5f)
		{
			if(activeMenu != null)
			{
				foreach(GameObject go in activeMenu)
				{
					if(go.gameObject.activeInHierarchy)
					{
						return;
					}
				}
			}
			
			if(gameType == GameManager.GameType.TIME_ATACK)
			{
				GameManager.Instance.CurrentGameType = GameManager.GameType.TIME_ATACK;
			}
			else if(gameType == GameManager.GameType.NORMAL)
			{
				// Normal play also fixes the difficulty at NORMAL.
				GameManager.Instance.CurrentGameType = GameManager.GameType.NORMAL;
				GameManager.Instance.CurrentDifficulty = GameManager.GameDifficulty.NORMAL;
			}
			else if(gameType == GameManager.GameType.TIME_SHUFFLE)
			{
				GameManager.Instance.CurrentGameType = GameManager.GameType.TIME_SHUFFLE;
			}
			
			// A type not matched above keeps the previous game type but still navigates.
			Application.LoadLevel(goTo);
		}
	}
}
