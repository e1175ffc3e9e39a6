/*
 * Restarts from the puzzle-type menu when this text is touched or clicked: shows loading, restores
 * time scale, resets the game manager and reapplies the saved sound setting.
 */
using UnityEngine;

public class LoseMenuButton : MonoBehaviour {
	
	public GameObject loadingScreen;

	// Update is called once per frame
	void Update () {
		// Touches count in any phase here, while the mouse path needs a Fire1 press.
		for (var i = 0; i < Input.touchCount; i++) 
		{
			if(guiText.HitTest(Input.GetTouch(i).position) && guiText.gameObject.activeInHierarchy)
			{ 
				Next();
			}
		}
		
		if(Input.GetButtonDown("Fire1") && guiText.HitTest(Input.mousePosition) && guiText.gameObject.activeInHierarchy)
		{ 
			Next();
		}
	}
	
	private void Next()
	{
		loadingScreen.gameObject.SetActive(true);

		Time.timeScale = 1;
		GameManager.Instance.ResetGameManager();
		GameManager.Instance.gameEvent += DummyListener;

		if(PlayerPrefs.GetString("sound","on").CompareTo("on") == 0)
		{
			GameManager.Instance.IsSound = true;
		}

		Application.LoadLevel("MenuPuzzleType");
	}
	
	private void DummyListener (object sender, GameEvent e){}
}
