/*
 * On a new touch, raycasts from the pointer at this tile's collider; a hit stores the object's
 * name as the current category, shows the loading screen if one is set, and loads the
 * puzzle-choice scene.
 */
using UnityEngine;
using WyrmTale;

public class CategoryTile : MonoBehaviour {
	
	
	public GameObject loadingScreen;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			SelectCategory();
		}
	
	}
	
	private void SelectCategory()
	{
		RaycastHit myRaycastHit;
		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (collider.Raycast (myRay, out myRaycastHit, 10000))
		{
			GameManager.Instance.CurrentCategory = gameObject.name;
			if(loadingScreen != null)
			{
				loadingScreen.gameObject.SetActive(true);
			}
			Application.LoadLevel("MenuPuzzleOnlineChoose");
		}
	}
}
