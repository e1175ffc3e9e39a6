/*
 * Activates the loading object whenever any touch lies over this text.
 */
using UnityEngine;

public class ShowLoading : MonoBehaviour {
	
	public GameObject loading;
	
	void Update()
	{
		
		for (var i = 0; i < Input.touchCount; i++) 
		{
			if(guiText.HitTest(Input.GetTouch(i).position))
			{ 
				loading.SetActive(true);
			}
		}
	}
}
