/*
 * On a touch or click landing on its active GUIText, records the puzzle as completed, resets
 * GameManager and loads the MenuPuzzleType scene.
 */
using UnityEngine;

public class WinNextButton : MonoBehaviour {
	public GameObject loadingScreen;
	
	void Update () {		
		for(int i = 0; i < Input.touchCount; i++)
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
		
	private void Next() {
		// The key joins category, game type, difficulty, puzzle type and texture name with "x",
		// and the stored value is always "1".
		PlayerPrefs.SetString(GameManager.Instance.CurrentCategory +"x"+GameManager.Instance.CurrentGameType+"x"+GameManager.Instance.CurrentDifficulty.ToString()+"x"+GameManager.Instance.CurrentPuzzle+"x"+GameManager.Instance.CurrentPuzzleTexture.name,"1");
		PlayerPrefs.Save();
		Debug.Log("SAVE");
		loadingScreen.gameObject.SetActive(true);
		Time.timeScale = 1;		
		GameManager.Instance.ResetGameManager();
		// The fresh manager has no handlers, and the IsSound setter below raises gameEvent
		// directly, so this empty handler keeps that call from throwing.
		GameManager.Instance.gameEvent += DummyListener;				
		
		if (PlayerPrefs.GetString("sound", "on").CompareTo("on") == 0) {				
			GameManager.Instance.IsSound = true;
		}
		
		Application.LoadLevel("MenuPuzzleType");
								
	}
	
	private void DummyListener(object sender, GameEvent e) { 
	}
}
