/*
 * Requests the category list, parses the reply into a sorted name-to-image-URL map, then builds
 * one textured tile per frame from the map's last entry and removes each entry once it is used.
 * Update parses the reply only once, guarded by done, and hides the connecting label after the map
 * empties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CategoryLoader : MonoBehaviour {
	private string address = "http://puzzles.example/MegaSlidePuzzle/slide_puzzle.php";
	
	private WWW www;
	
	/// <summary>
	/// Each tile moves x by 17, and every fourth tile wraps x back to -30 and moves z down 17, so
	/// tile five sits at (-30,-12).
	/// </summary>
	private int posX = -30;
	private int posZ = 5;
	
	private bool done = false;
	
	public GameObject categoryTilePrefab;
	
	public GUIText connecting;
	
	SortedList categoryImagesUrl;
	
	private int row = 0;
	
	private bool start = false;
	
	// Use this for initialization
	void Start () {
		
		connecting.gameObject.SetActive(true);
		
		WWWForm form = new WWWForm();
		form.AddField("who", "Slide");
		
		www = new WWW(address,form);
		
		categoryImagesUrl = new SortedList();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(www != null && www.isDone && !done)
		{
			if(www.error != null)
			{ 
				Debug.Log("Error JSON" + www.error.ToString());
				connecting.text = Strings.getKey(Application.systemLanguage,"Error");
	        }
			else
			{ 
				WyrmTale.JSON json = new WyrmTale.JSON();
				
				// Drops the first character, then each pass takes from the first '{' a span one
				// longer than the first '}' index and trims commas and ']' from its ends.
				string toParse = www.text.Substring(1,www.text.Length - 1);
				
				while(toParse.Length > 5)
				{
					string jsn = toParse.Substring(toParse.IndexOf('{'),toParse.IndexOf('}')+1);
					
					toParse = toParse.Remove(toParse.IndexOf('{'),toParse.IndexOf('}')+1);
					
					jsn = jsn.Trim(',',']');
					
					json.serialized = jsn;

					
					// A duplicate category name keeps the last image sent.
					categoryImagesUrl[json.ToString("Name")] = json.ToString("Image");
				}
			}
			
			done = true;
		}
		
		// After an error the map stays empty and start stays false, so the error text stays on
		// screen.
		if(done && categoryImagesUrl.Count != 0)
		{
			start = true;
			LoadTiles();
		}
		else if(categoryImagesUrl.Count == 0 && start)
		{
			if(connecting.gameObject.activeInHierarchy)
			{
				connecting.gameObject.SetActive(false);
			}
			start = false;
		}
	}
	
	private void LoadTiles()
	{ 
		GameObject newImage = Instantiate (categoryTilePrefab,new Vector3(posX,0,posZ),new Quaternion(0,90,0,0)) as GameObject;
	
		WWW www = new WWW(categoryImagesUrl.GetByIndex(categoryImagesUrl.Count - 1).ToString());
			
		// Busy-waits on the download and blocks the frame until the image arrives or an error
		// appears; a failed image drops its tile and its entry.
		while(!www.isDone || www.error != null)
		{
			if(www.error != null)
			{ 
				connecting.text = Strings.getKey(Application.systemLanguage,"Error");
				Destroy(newImage);
				categoryImagesUrl.RemoveAt(categoryImagesUrl.Count - 1);
				return;
			}
		}
			
		newImage.renderer.material.mainTexture = www.texture;
			
		newImage.name = categoryImagesUrl.GetKey(categoryImagesUrl.Count - 1).ToString();

		// A failed image returns before this point, so the next entry takes its slot.
		posX+=17;
		row++;
		
		if(row%4 == 0)
		{
			posZ-=17;
			posX = -30;
		}
		
		categoryImagesUrl.RemoveAt(categoryImagesUrl.Count - 1);
		
	}
}
