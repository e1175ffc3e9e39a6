/*
 * Destroys any object named MenuMusic and clears the shared flag, which lets MenuMusic start the
 * music again.
 */
using UnityEngine;

public class MenuMusicStop : MonoBehaviour {
	 
	void Awake () {
		GameObject gob;		
		gob = GameObject.Find("MenuMusic");
		
		if(gob != null) {
			Destroy(gob);
			MusicManager.Instance.MenuMusic = false;
		}
	}	
}
