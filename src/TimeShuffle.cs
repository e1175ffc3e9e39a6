/*
 * Runs a repeating countdown, shown in this object's GUIText, that shuffles one puzzle piece each
 * time it expires. It reads the same difficulty and puzzle-size settings as TimeAtacClock but with
 * shorter limits, and starts ticking on START. Expiry does not end the game: CalcTime asks
 * GameManager to shuffle one puzzle, reloads the limit and restarts the once-per-second calls. WIN
 * stops the countdown and hides the object, and SHUFFLE reloads the limit.
 */
using UnityEngine;

public class TimeShuffle : MonoBehaviour
{
   

    private int time;


        public AudioClip beep;

    /// <summary>
    /// Seconds between shuffles for each difficulty and grid size.
    /// </summary>
    int hard3x3 = 50;
    int normal3x3 = 110;
    int easy3x3 = 170;

    int hard4x3 = 80;
    int normal4x3 = 140;
    int easy4x3 = 200;

    int hard4x4 = 110;
    int normal4x4 = 170;
    int easy4x4 = 230;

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



        int secs = time % 60;
        int hours = time / 3600;
        int mins = (time - hours * 3600) / 60;
        guiText.text = string.Format("{0:00}:{1:00}", mins, secs);
    }

    void CalcTime()
    {
        // With hard 3x3 (50) the display runs 50 to 0, and the call one second later shuffles and
        // starts over, giving a cycle of about 51 seconds.
        if (time >= 0)
        {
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
            GameManager.Instance.ShuffleOnePuzzle();
            // Cancelling before InvokeRepeating keeps a single repeating CalcTime schedule; the
            // zero delay shows the reset value at once.
            CancelInvoke("CalcTime");
            setUpTime();
            InvokeRepeating("CalcTime", 0f, 1f);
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
            // Ticking begins only when GameManager raises START; Start only sets the initial
            // value.
            InvokeRepeating("CalcTime", 0f, 1f);
        }
        if (ev.CurrentEvent == GameManager.GameEvents.WIN)
        {
            CancelInvoke("CalcTime");
            this.gameObject.SetActive(false);
        }
        else if (ev.CurrentEvent == GameManager.GameEvents.SHUFFLE)
        {
            setUpTime();
        }
    }
}
