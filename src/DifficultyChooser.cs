/*
 * Sets the chosen difficulty and loads the scene named in goTo when a touch that begins on this
 * text also reads as a Fire1 press, ignoring input in the first half second after load.
 */
using UnityEngine;

public class DifficultyChooser : MonoBehaviour {
	
	public string goTo;
	public GameManager.GameDifficulty gameDiff;
	
	public GameObject[] activeMenu;
	
	private void Update()
	{
		if(Time.timeSinceLevelLoad > 0.5f)
		{
		
			for (int i = 0; i < Input.touchCount; i++) 
			{
				if(guiText.HitTest(Input.GetTouch(i).position))
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began && Input.GetButtonDown("Fire1"))
					{
						nav();
					}
				}
			}
		}
	}
	
	private void nav()
	{
		// Any active object in activeMenu cancels navigation.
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
		
		
		// Any value besides EASY and NORMAL is stored as HARD.
		if(gameDiff == GameManager.GameDifficulty.EASY)
		{
			GameManager.Instance.CurrentDifficulty = GameManager.GameDifficulty.EASY;
		}
		else if(gameDiff == GameManager.GameDifficulty.NORMAL)
		{
			GameManager.Instance.CurrentDifficulty = GameManager.GameDifficulty.NORMAL;
		}
		else
		{
			GameManager.Instance.CurrentDifficulty = GameManager.GameDifficulty.HARD;
		}
		
		Application.LoadLevel(goTo);
	}
}
