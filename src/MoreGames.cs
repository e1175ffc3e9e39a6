/*
 * Opens one of three store pages, chosen by Target, when this object's collider is tapped during
 * play, and deactivates itself at start once the no_ads purchase is reported.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {
	public enum Address {GooglePlay,SlideMe,Amazon};
	public Address Target;
	// Use this for initialization
	void Start () {
		if(AndroidPurchases.HasPurchased("no_ads"))
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			OpenStore();
		}
		
	}
	
	private void OpenStore()
	{
		RaycastHit myRaycastHit;
		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		// Without IsPlaying the tap does nothing; any Target besides the first two opens the third
		// page.
		if (collider.Raycast (myRay, out myRaycastHit, 1000) && GameManager.Instance.IsPlaying)
		{
			if(Target == Address.GooglePlay)
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			}
			else if(Target == Address.SlideMe)
			{
				Application.OpenURL("http://slideme.org/user/examplestudio");
			}
			else
			{
				Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.western.gamefree&showAll=1");
			}
		}
	}
}
