/*
 * On a new touch that hits this object's collider, picks the puzzle size from the object's name,
 * shows the loading screen and loads the game-type menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChoosePuzzleType : MonoBehaviour {
	
	public GameObject loadingScreen;
	
	private static Dictionary<string,int> data;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			ChooseType();
		}
	}
	
	private void ChooseType()
	{
		RaycastHit myRaycastHit;
		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (collider.Raycast (myRay, out myRaycastHit, 1000))
		{
			// "4x4" maps to BIG, "4x3" to WIDE, and any other name to SMALL; OnlinePuzzleChooser
			// turns these back into size strings.
			switch(gameObject.name)
			{
			case "4x4":
				
				GameManager.Instance.CurrentPuzzle = GameManager.PuzzleType.BIG;
				break;
			case "4x3":
				
				GameManager.Instance.CurrentPuzzle = GameManager.PuzzleType.WIDE;
				
				break;
			default:
				
				GameManager.Instance.CurrentPuzzle = GameManager.PuzzleType.SMALL;
				
				break;
			}
			
			loadingScreen.gameObject.SetActive(true);
			
			Application.LoadLevel("MenuGameType");
		}
	}
}
