/*
 * Builds the puzzle-selection grid for the category and puzzle size stored in GameManager, then
 * handles a two-tap choice. Start creates the tiles through displayTiles, then a selector
 * highlight matching the puzzle shape; both must exist before Update reaches StartGame. Each tile
 * gets one texture from the category's TexturesList, and an ok marker is placed over tiles whose
 * PlayerPrefs flag is "1". A first tap on a tile moves the selector under it, and a second tap on
 * that same tile stores its texture and loads the game scene.
 */
using UnityEngine;
using System.Collections;

public class PuzzleChooser : MonoBehaviour
{

    public GameObject puzzleTile;
    public GameObject puzzleTile4x3;
    GameObject puzzlePrefab;
    public GameObject[] categories;
    public GameObject ok;

    public GameObject selector3x3;
    public GameObject selector4x3;
    GameObject selector;

    Texture[] texturesToDisplay;
    GameObject select;
    /// <summary>
    /// Every instantiated tile, in display order; StartGame raycasts against each of them.
    /// </summary>
    ArrayList puzzleList;
    /// <summary>
    /// Tile hit by the previous tap; a second tap on this same tile starts the game.
    /// </summary>
    GameObject lastTouch;
   
    // Use this for initialization
	void Start ()
	{

	    puzzleList = new ArrayList();
        displayTiles();

        if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
        {
            selector = selector4x3;
        }
        else
            selector = selector3x3;

        // The selector is parked at (100, -0.1, 100), away from the tile grid, until a tile is
        // tapped.
        select =
            Instantiate(selector, new Vector3(100, -0.1f, 100), new Quaternion(0f, 90f, 0f, 0f)) as
                GameObject;
	}

    void displayTiles()
    {
        GameObject tempObject = null;
        // Precondition: CurrentCategory must equal the name of one entry in categories; if several
        // match, the last one is used.
        foreach (GameObject category in categories)
        {
            if (category.name.CompareTo(GameManager.Instance.CurrentCategory)==0)
            {
                tempObject = category;
            }
        }
        Debug.Log(GameManager.Instance.CurrentCategory);
        TexturesList lists = tempObject.GetComponent<TexturesList>();

        if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.SMALL)
        {
            texturesToDisplay = lists.getList("3x3");
        }
        else if (GameManager.Instance.CurrentPuzzle == (GameManager.PuzzleType.BIG))
        {
            texturesToDisplay = lists.getList("4x4");
        }
        else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
        {
            texturesToDisplay = lists.getList("4x3");
        }
        
        if(GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
        {
            puzzlePrefab = puzzleTile4x3;
        }else
            puzzlePrefab = puzzleTile;


        // Tiles sit 12 units apart, four per row: x runs -20, -8, 4, 16, then k % 4 == 0 resets x
        // and moves z down by 12, so rows lie at z = -2, -14, -26 and so on.
        int x = -20;
        int y = -2;
        int k = 0;
        for (int i = 0; i < texturesToDisplay.Length; i++)
        {
            GameObject tempPuzzle = Instantiate(puzzlePrefab, new Vector3(x, 0f, y), new Quaternion(0f, 90f, 0f, 0f)) as GameObject;
            tempPuzzle.renderer.material.mainTexture = texturesToDisplay[i];
            puzzleList.Add(tempPuzzle);
            // The completion key joins category, game type, difficulty, puzzle size and texture
            // name with 'x'; a missing key reads as "0".
            if (
                PlayerPrefs.GetString(
                    GameManager.Instance.CurrentCategory.ToString()+'x'+GameManager.Instance.CurrentGameType.ToString()+'x' + GameManager.Instance.CurrentDifficulty.ToString() +'x'+ GameManager.Instance.CurrentPuzzle+'x' + tempPuzzle.renderer.material.mainTexture.name,
                    "0").CompareTo("1") == 0)
            {
                Instantiate(ok, new Vector3(x, 0.1f, y), new Quaternion(0f, 90f, 0f, 0f));

            }
            x += 12;
            k++;
            if (k % 4 == 0)
            {
                y -= 12;
                x = -20;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {

                        if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                {

                }
                else
                    StartGame();
            }

        }
    }

    void StartGame()
    {
        // Parking the selector first means a tap that misses every tile leaves nothing
        // highlighted, while lastTouch still keeps its tile.
        select.transform.position = new Vector3(100, -0.1f, 100);
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        foreach (GameObject g in puzzleList)
        {
            if (g.collider.Raycast(ray, out hit, 1000f))
            {

                select.transform.position = new Vector3(g.transform.position.x, -0.1f, g.transform.position.z);
                if (lastTouch != null)
                {
                    if (lastTouch.Equals(g))
                    {
                        GameManager.Instance.CurrentPuzzleTexture = g.gameObject.renderer.material.mainTexture;
                        Application.LoadLevel("Game");
                    }
                    else
                    {
                        lastTouch = g;
                    }
                }
                else
                {
                    lastTouch = g;
                }
            }
        }

    }
}
