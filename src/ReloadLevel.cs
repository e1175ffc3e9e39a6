/*
 * When its collider is tapped while no game is playing, reshuffles the puzzle and marks play as
 * started again.
 */
using UnityEngine;

public class ReloadLevel : MonoBehaviour {
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			Reload();
		}
		
	}
	
	private void Reload()
	{
		RaycastHit myRaycastHit;
		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (collider.Raycast (myRay, out myRaycastHit, 1000))
		{
			// Taps during play do nothing.
			if(!GameManager.Instance.IsPlaying)
			{
				GameManager.Instance.ShufflePuzzle();
				GameManager.Instance.IsPlaying = true;
			}
		}
	}
}
