/*
 * Shows an on or off texture for the sound setting and flips the setting on a touch that hits its
 * collider while a game is playing.
 */
using UnityEngine;

public class MenuSoundButton : MonoBehaviour {
	
	public Texture on;
	public Texture off;
	// Use this for initialization
	void Start () {
		
		if(GameManager.Instance.IsSound)
		{
			gameObject.renderer.material.mainTexture = on;
		}
		else
		{
			gameObject.renderer.material.mainTexture = off;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			ChangeSound ();
		}
	}
	
	private void ChangeSound()
	{
		// Taps are ignored unless IsPlaying is true.
		if(GameManager.Instance.IsPlaying)
		{
			RaycastHit myRaycastHit;
			Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (collider.Raycast (myRay, out myRaycastHit, 1000))
			{
				if(GameManager.Instance.IsSound)
				{
					GameManager.Instance.IsSound = false;
					
					gameObject.renderer.material.mainTexture = off;
					// Saved under the "sound" key that the reset scripts read, with "on" assumed
					// when it is absent.
					PlayerPrefs.SetString("sound","off");
					PlayerPrefs.Save();
				}
				else
				{
					GameManager.Instance.IsSound = true;
					
					gameObject.renderer.material.mainTexture = on;
					PlayerPrefs.SetString("sound","on");
					PlayerPrefs.Save();
				}
			}
		}
	}
}
