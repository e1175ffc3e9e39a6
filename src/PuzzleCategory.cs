/*
 * Makes this object a category button: when a touch begins and the pointer ray hits its collider,
 * the object's name is stored as the current category and the puzzle-selection scene loads behind
 * a loading screen.
 */
using UnityEngine;

public class PuzzleCategory : MonoBehaviour
{
    public GameObject loadingScreen;

    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                SelectCategory();

            }
        }
    }

    void SelectCategory()
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (this.collider.Raycast(ray,out hit,10000f))
        {
            // The GameObject's name is the category key that PuzzleChooser compares against its
            // categories array.
            GameManager.Instance.CurrentCategory = this.gameObject.name;
            loadingScreen.gameObject.SetActive(true);
           
            Application.LoadLevel("MenuPuzzleChoose");
            
        }

    }
}
