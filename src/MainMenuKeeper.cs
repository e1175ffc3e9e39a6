/*
 * On start, restores normal time scale, resets the game manager, attaches an empty event listener
 * and turns sound on when the saved setting is "on" or missing.
 */
using UnityEngine;

public class MainMenuKeeper : MonoBehaviour {
	


	private void Start()
	{
		Time.timeScale = 1;
		GameManager.Instance.ResetGameManager();
		GameManager.Instance.gameEvent += DummyListener;
		
		if(PlayerPrefs.GetString("sound","on").CompareTo("on") == 0)
		{
			GameManager.Instance.IsSound = true;
		}
	}
	
	private void DummyListener (object sender, GameEvent e){}
}
