/*
 * Reshuffles the puzzle when its collider is tapped, but only while a game is playing; the raycast
 * reaches 1000 units.
 */
using UnityEngine;

public class ReloadPuzzle : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			Shuffle();
		}
		
	}
	
	private void Shuffle()
	{
		RaycastHit myRaycastHit;
		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (collider.Raycast (myRay, out myRaycastHit, 1000) && GameManager.Instance.IsPlaying)
		{
			GameManager.Instance.ShufflePuzzle();
		}
	}
}
