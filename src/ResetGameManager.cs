/*
 * At start, sets time scale back to 1, resets the game manager with an empty listener attached,
 * and enables sound when the saved setting is on or missing.
 */
using UnityEngine;

public class ResetGameManager : MonoBehaviour {
	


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
