/*
 * Slides a puzzle tile into the empty slot when the tile is tapped and lies next to that slot.
 * MovePuzzle checks the game state, raycasts against the tile's collider and, for an adjacent
 * tile, moves the empty marker to the tile's old spot at once, while Update animates the tile over
 * the following frames. GameManager is told when the slide starts, after each move, and when it
 * ends, at which point it also checks for a win.
 */
using UnityEngine;

public class PuzzleMove : MonoBehaviour
{
    public Transform empty;

    private float posX;
    private float posY;
    private float posZ;

    private bool move;
    private float timeStart;
    private Vector3 startV;
    private Vector3 stopV;

    private float speed = 6;
    private float jLength = 2;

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
                MovePuzzle();
            }
        }

        if (move)
        {
            // With speed 6 and jLength 2 the fraction grows by 3 per second, so a slide takes
            // about a third of a second.
            float fracComplete = (Time.timeSinceLevelLoad - timeStart) * speed / jLength;

            transform.position = Vector3.Lerp(startV, stopV, fracComplete);

            if (fracComplete >= 1)
            {
                move = false;
                GameManager.Instance.checkForWin();
                GameManager.Instance.SetStop(gameObject);
            }
        }
    }

    void MovePuzzle()
    {
        if (GameManager.Instance.IsPlaying)
        {
            if (!GameManager.Instance.IsShuffle)
            {


                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Input.touchCount > 0)
                {
                    // When a touch exists, its position replaces the mouse position for the ray.
                    ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                }

                if (this.collider.Raycast(ray, out hit, 10000f))
                {

                    // Only a tile about 2 units from the empty slot qualifies; diagonal
                    // neighbours, at about 2.83, and tiles further away are rejected.
                    if (Vector3.Distance(empty.localPosition, transform.localPosition) <= 2.05 &&
                        Vector3.Distance(empty.localPosition, transform.localPosition) > 1.95)
                    {

                        GameManager.Instance.SetMoving(gameObject);
                        timeStart = Time.timeSinceLevelLoad;

                        posX = transform.position.x;
                        posY = transform.position.y;
                        posZ = transform.position.z;


                        startV = new Vector3(posX, posY, posZ);
                        stopV = empty.position;



                        empty.position = startV;
                        move = true;

                        if (GameManager.Instance.IsSound)
                        {
                            this.gameObject.transform.parent.audio.Play();
                        }
                        GameManager.Instance.nextMove();

                    }


                }
            }
        }
    }
}
