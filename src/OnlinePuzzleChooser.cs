/*
 * Fetches the puzzle images for the current size and category, lays them out as tiles one per
 * frame, and starts a game on a double tap. Start posts the request, picks the selector prefab and
 * parks its instance away from the grid. Update parses the reply once, feeds displayTiles from the
 * sorted map until it empties, and passes new touches to StartGame. A first tap on a tile moves
 * the selector under it and remembers the tile; a second tap on the same tile stores its texture
 * and loads the game scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OnlinePuzzleChooser : MonoBehaviour {
	private string address = "http://puzzles.example/MegaSlidePuzzle/slide_puzzle.php";
	
	public GameObject puzzleTile;
	public GameObject puzzleTile4x3;
	private GameObject puzzlePrefab;
	public GameObject[] categories;
	public GameObject ok;
	public GameObject selector3x3;
	public GameObject selector4x3;
	private GameObject selector;
	
	/// <summary>
	/// Grid cursor: x steps by 12, and every fourth tile wraps x to -20 and moves z down 12, so
	/// tile five sits at (-20,-14).
	/// </summary>
	private int posX = -20;
	private int posZ = -2;
	
	private Texture[] texturesToDisplay;
	
	private WWW www;
	
	private bool done = false;
	
	private GameObject select;
	
	SortedList imagesUrl;
	
	public GUIText connecting;
	
	ArrayList puzzleList;
	
	GameObject lastTouch;
	
	private bool start = false;
	
	private int row = 0;
	
	// Use this for initialization
	void Start () {
		connecting.gameObject.SetActive(true);
		
		string currentSize;
		
		// SMALL sends "3x3", BIG sends "4x4" and anything else sends "4x3", matching the names
		// ChoosePuzzleType reads.
		if(GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.SMALL)
		{
			currentSize = "3x3";
		}
		else if(GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.BIG)
		{
			currentSize = "4x4";
		}
		else
		{
			currentSize = "4x3";
		}
		
		WWWForm form = new WWWForm();
		form.AddField("size", currentSize);
		
		form.AddField("category",GameManager.Instance.CurrentCategory);
		
		www = new WWW(address,form);
		
		imagesUrl = new SortedList();
		
		puzzleList = new ArrayList();
		
		if(GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
		{
			selector = selector4x3;
		}
		else
		{
			selector = selector3x3;
		}
		
		select = Instantiate(selector,new Vector3(100,-0.1f,100),new Quaternion(0,90,0,0)) as GameObject;
	}
	
	private void displayTiles()
	{
		if(GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
		{
			puzzlePrefab = puzzleTile4x3;
		}
		else
		{	
			puzzlePrefab = puzzleTile;
		}

		GameObject newImage = Instantiate (puzzlePrefab,new Vector3(posX,0,posZ),new Quaternion(0,90,0,0)) as GameObject;
		
			
		WWW www = new WWW(imagesUrl.GetByIndex(imagesUrl.Count - 1).ToString());
			
		while(!www.isDone || www.error != null)
		{
			if(www.error != null)
			{ 
				connecting.text = Strings.getKey(Application.systemLanguage,"Error");
				Destroy(newImage);
				imagesUrl.RemoveAt(imagesUrl.Count - 1);
				return;
			}
		}
			
		newImage.renderer.material.mainTexture = www.texture;
		// The texture and the tile both take the entry's key, which later forms the last part of
		// the saved-progress key.
		newImage.renderer.material.mainTexture.name = imagesUrl.GetKey(imagesUrl.Count - 1).ToString();
			
		newImage.name = imagesUrl.GetKey(imagesUrl.Count - 1).ToString();
			
		imagesUrl.RemoveAt(imagesUrl.Count - 1);
			
		puzzleList.Add(newImage);
		
		// A value of "1" saved under the category, game type, difficulty, puzzle size and image
		// name, joined by "x", places the ok object on this tile; an absent key reads as "0".
		if(PlayerPrefs.GetString(GameManager.Instance.CurrentCategory.ToString() + "x" + GameManager.Instance.CurrentGameType.ToString() + "x" + GameManager.Instance.CurrentDifficulty.ToString() + "x" + GameManager.Instance.CurrentPuzzle.ToString() + "x" + newImage.renderer.material.mainTexture.name,"0").CompareTo("1") == 0)
		{
			Instantiate(ok,new Vector3(posX,0.1f,posZ),new Quaternion(0,90,0,0));
		}
		
		posX+=12;
		row++;
		
		if(row%4 == 0)
		{
			posZ-=12;
			posX = -20;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(www != null && www.isDone && !done)
		{
			if(www.error != null)
			{ 
				connecting.text = Strings.getKey(Application.systemLanguage,"Error");
	        }
			else
			{ 
				WyrmTale.JSON json = new WyrmTale.JSON();
				
				// Same parsing as CategoryLoader: each pass cuts from the first '{' a span one
				// longer than the first '}' index, then trims commas and ']' from its ends.
				string toParse = www.text.Substring(1,www.text.Length - 1);
				
				while(toParse.Length > 5)
				{
					string jsn = toParse.Substring(toParse.IndexOf('{'),toParse.IndexOf('}')+1);
					
					toParse = toParse.Remove(toParse.IndexOf('{'),toParse.IndexOf('}')+1);
					
					jsn = jsn.Trim(',',']');
					
					json.serialized = jsn;

					
					// A duplicate picture name keeps the last image sent.
					imagesUrl[json.ToString("Name")] = json.ToString("Image");
				}
			}
			
			done = true;
		}

		if(done && imagesUrl.Count != 0)
		{
			start = true;
			displayTiles();
		}
		else if(imagesUrl.Count == 0 && start)
		{
			if(connecting.gameObject.activeInHierarchy)
			{
				connecting.gameObject.SetActive(false);
			}
			start = false;
		}
		
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{ 
			if(Input.GetTouch(0).phase != TouchPhase.Moved)
			{
				StartGame();
			}
		}
	}
	
	void StartGame()
	{
		// Each tap first parks the selector; a tap that misses every tile leaves it away from the
		// grid but keeps lastTouch, so tapping that same tile again still starts the game.
		select.transform.position = new Vector3(100,-0.1f,100);
		RaycastHit myRaycastHit;
		Ray myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		foreach(GameObject go in puzzleList)
		{	
			if (go.collider.Raycast (myRay, out myRaycastHit,1000))
			{
				select.transform.position = new Vector3(go.transform.position.x, -0.1f, go.transform.position.z);
			
				if(lastTouch != null)
				{
					if(lastTouch.Equals(go))
					{
						GameManager.Instance.CurrentPuzzleTexture = go.gameObject.renderer.material.mainTexture;
						Application.LoadLevel("Game");
					}
					else
					{
						lastTouch = go;
					}
				}
				else
				{
					lastTouch = go;
				}
			}
		}
	}
}
