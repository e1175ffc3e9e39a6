/*
 * Lets one tile start the game directly: when a touch begins and a ray from the mouse position
 * hits this tile's collider within 1000 units, its texture is stored in GameManager and the game
 * scene loads.
 */
using UnityEngine;


public class PuzzleTileTap : MonoBehaviour
{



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

        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (this.collider.Raycast(ray,out hit,1000f))
        {
            GameManager.Instance.CurrentPuzzleTexture = this.gameObject.renderer.material.mainTexture;
           Application.LoadLevel("Game");
           
        }
    }
}
