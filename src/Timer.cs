/*
 * Each time it is enabled, shows the seconds since level load minus four as hh:mm:ss; for example,
 * 3725.6 s gives 3721, shown as 01:02:01.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	void OnEnable ()
	{		

		int current = (int) Time.timeSinceLevelLoad - 4;  //liczba sek
		int secs = current % 60;
		int hours = current / 3600;			
		int mins = (current - hours * 3600) / 60;
		
		guiText.text = string.Format("{0:00}:{1:00}:{2:00}", hours, mins, secs);
	}
}
