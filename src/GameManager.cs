/*
 * Lazily created singleton that holds the current game settings, a move counter and the set of
 * moving objects, and broadcasts GameEvents through gameEvent. Win, lose, the shuffle requests and
 * the IsPlaying and IsSound setters each raise an event. The event is invoked directly, so a
 * handler must be subscribed first or the call throws NullReferenceException.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameManager
{
	private static GameManager instance;
	private bool isPlaying;
	private bool isSound;
	private GameType currentGameType;
	private GameDifficulty currentDifficulty;
	private PuzzleType currentPuzzle;
	private Texture currentPuzzleTexture;
	private string category;
	private int moves;
    private bool isMoving;
	private bool isShuffle;
	/// <summary>
	/// Objects join this list through SetMoving and leave through SetStop; IsMoving is true while
	/// the list holds at least one object.
	/// </summary>
	private List<GameObject> moving;
	
    public enum GameType  { NORMAL, TIME_ATACK, TIME_SHUFFLE };
    public enum GameDifficulty  { EASY, NORMAL, HARD };
	public enum PuzzleType  { SMALL, BIG, WIDE };
		
	public enum GameEvents {   
    	CHECK,
        WIN,
        LOSE,
        PAUSE,
        RESUME,
        SHUFFLE,
		SOUND,
		START,
		SHUFFLE_ONE
    }
	 	
	public static GameManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameManager();
            return instance;
        }
    }	

	public event EventHandler<GameEvent> gameEvent;		

	public GameManager() {		
		moving = new List<GameObject>();
	}
	
	public void checkForWin() {
		gameEvent(this, new GameEvent(GameEvents.CHECK));
	}
	
	public void Win() {
		// The IsPlaying setter raises START first, so handlers get START before WIN. lose behaves
		// the same way, with START before LOSE.
		IsPlaying = false;
		gameEvent(this, new GameEvent(GameEvents.WIN));
		
	}
	
	public bool IsPlaying {		
		set { 
			isPlaying = value; 
			gameEvent(this, new GameEvent(GameEvents.START));
		}
		get { return isPlaying; }
	}
	
	public bool IsSound {
		set {
			isSound = value;
			gameEvent(this, new GameEvent(GameEvents.SOUND));
		}
		get { return isSound; }
	}		
	
	public void ShufflePuzzle() {
		moves = 0;
		gameEvent(this, new GameEvent(GameEvents.SHUFFLE));
	}
	
	public void ShuffleOnePuzzle() {		
		gameEvent(this, new GameEvent(GameEvents.SHUFFLE_ONE));
	}
	
	public PuzzleType CurrentPuzzle {
		set { currentPuzzle = value; }
		get { return currentPuzzle; }
	}
	
	public Texture CurrentPuzzleTexture {
		set { currentPuzzleTexture = value; }
		get { return currentPuzzleTexture; }
	}
	
	public string CurrentCategory {
		set { category = value; }
		get { return category; }
	}			
	
	/// <summary>
	/// This only clears the static field. The next Instance access builds a fresh manager with
	/// default settings and no subscribers.
	/// </summary>
	public void ResetGameManager() {
		instance = null;
	}	
	
	public int getMoves() {
		return moves;
	}
	
	public void nextMove() {
		// ShufflePuzzle is the only place that sets this count back to zero.
		moves = moves + 1;
	}
	
	public GameType CurrentGameType {
		set { currentGameType = value; }
		get { return currentGameType; }
	}
	
	public GameDifficulty CurrentDifficulty {
		set { currentDifficulty = value; }
		get { return currentDifficulty; }
	}
	
	public void lose() {
		IsPlaying = false;
		gameEvent(this, new GameEvent(GameEvents.LOSE));
	}
	
	public bool IsMoving {				
		get { return countList(); }
	}		
	
	public void SetMoving(GameObject ob){
		moving.Add(ob);
	}
	
	public void SetStop(GameObject ob){
		moving.Remove(ob);
	}
	
	private bool countList() {
		if (moving.Count <= 0) {
			return false;
		} else {
			return true;
		}
	}

	public bool IsShuffle {
		get { return isShuffle; }
		set { isShuffle = value; }
	}	

}
