/*
 * Starts the menu music once, while the shared flag is false and the saved sound preference is
 * "on", and keeps its object alive across scene loads. It plays or stops the music on SOUND
 * events.
 */
using System;
using UnityEngine;

public class MenuMusic : MonoBehaviour {
	
	private void Start () {
		
		if (MusicManager.Instance.MenuMusic == false) {
			if (PlayerPrefs.GetString("sound", "on").CompareTo("on") == 0) {
				audio.Play ();
				DontDestroyOnLoad(gameObject);
				MusicManager.Instance.MenuMusic = true;
			}
		}
		
		GameManager.Instance.gameEvent += Sound;
	}
	
	void OnDestroy() {
		GameManager.Instance.gameEvent -= Sound;
	}
	
	private void Sound(object sender, GameEvent ev) {
		if (ev.CurrentEvent == GameManager.GameEvents.SOUND) {
			if (GameManager.Instance.IsSound) {
				audio.Play ();
			} else {
				audio.Stop();
			}
		}
	}
}
