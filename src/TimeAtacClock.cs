/*
 * Counts down a time limit shown in this object's GUIText and calls GameManager's lose when it
 * runs out. Start subscribes to GameManager's game events and sets the starting seconds from
 * difficulty and puzzle size. A START event then runs CalcTime once a second, WIN stops it and
 * hides the clock, and SHUFFLE reloads the starting seconds. The time field is shared by both
 * methods and drops by one per call.
 */
using UnityEngine;

public class TimeAtacClock : MonoBehaviour
{
    /// <summary>
    /// Remaining seconds; if the puzzle type matches no branch in setUpTime, it keeps its previous
    /// value.
    /// </summary>
    private int time;


    public AudioClip beep;
    

    int hard3x3 = 90;
    int normal3x3 = 180;
    int easy3x3 = 240;

    int hard4x3 = 150;
    int normal4x3 = 210;
    int easy4x3 = 270;

    int hard4x4 = 210;
    int normal4x4 = 280;
    int easy4x4 = 350;

    // Use this for initialization
    void Start()
    {
        GameManager.Instance.gameEvent += OnEventStart;
        setUpTime();
    }

    void setUpTime()
    {
        if (GameManager.Instance.CurrentDifficulty == GameManager.GameDifficulty.EASY)
        {
            if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.SMALL)
            {
                time = easy3x3;
            }
            else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
            {
                time = easy4x3;
            }
            else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.BIG)
            {
                time = easy4x4;
            }
        }
        else if (GameManager.Instance.CurrentDifficulty == GameManager.GameDifficulty.NORMAL)
        {
            if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.SMALL)
            {
                time = normal3x3;
            }
            else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
            {
                time = normal4x3;
            }
            else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.BIG)
            {
                time = normal4x4;
            }
        }
        else
        {
            // Any difficulty other than EASY or NORMAL takes the hard limits.
            if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.SMALL)
            {
                time = hard3x3;
            }
            else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE)
            {
                time = hard4x3;
            }
            else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.BIG)
            {
                time = hard4x4;
            }
        }



        // Shown as mm:ss; for example 210 gives 03:30, and hours are taken out before minutes but
        // not displayed.
        int secs = time % 60;
        int hours = time / 3600;
        int mins = (time - hours * 3600) / 60;
        guiText.text = string.Format("{0:00}:{1:00}", mins, secs);
    }

    void CalcTime()
    {
        // Each call shows the value and then decrements, so a start of 90 displays 90 down to 0
        // over 91 calls and the 92nd call ends the game.
        if (time >= 0)
        {
            // The beep sounds on each of the last six displayed values, 5 down to 0.
            if (time <= 5)
            {
                if (GameManager.Instance.IsSound)
                {
                    AudioSource.PlayClipAtPoint(beep, this.transform.position, 0.6f);
                }
            }
            
            int secs = time % 60;
            int hours = time / 3600;
            int mins = (time - hours * 3600) / 60;
            guiText.text = string.Format("{0:00}:{1:00}", mins, secs);
            time -= 1;
        }
        else
        {
            GameManager.Instance.lose();
            CancelInvoke("CalcTime");
        }
    }


    // Update is called once per frame
    void Update()
    {
    }

    void OnEventStart(object sender, GameEvent ev)
    {
        if (ev.CurrentEvent == GameManager.GameEvents.START)
        {
            InvokeRepeating("CalcTime",0f,1f);
        }
        if (ev.CurrentEvent == GameManager.GameEvents.WIN)
        {
            CancelInvoke("CalcTime");
            this.gameObject.SetActive(false);
        }
        else if(ev.CurrentEvent == GameManager.GameEvents.SHUFFLE)
        {
            setUpTime();
        }
    }
}
