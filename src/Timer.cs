using UnityEngine;

public class Timer : MonoBehaviour {

	void OnEnable ()
	{		

		// Read once per enable. A scene time of 3729 s shows 01:02:05.
		int current = (int) Time.timeSinceLevelLoad - 4;  //liczba sek
		int s = current % 60;
		int s2 = current / 3600;			
		int h = (current - s2 * 3600) / 60;
		
		guiText.text = string.Format("{0:00}:{1:00}:{2:00}", s2, h, s);
	}
}
