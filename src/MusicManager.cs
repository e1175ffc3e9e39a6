/*
 * Lazily created holder of one flag that records whether menu music is already playing across
 * scene loads.
 */
using UnityEngine;

public class MusicManager
{
	public static MusicManager instance;
	private bool menuMusic;
	
	
	public static MusicManager Instance {
		get {
			if (instance == null) {
				instance = new MusicManager();				
			}
			return instance;
		}
	}
	
	public bool MenuMusic {
		set { menuMusic = value; }
		get { return menuMusic; }
		}
}
