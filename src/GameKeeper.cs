/*
 * Builds the selected puzzle board, scrambles its pieces and answers game events from the
 * GameManager singleton. Start instantiates a prefab, finds the child that holds the pieces,
 * records each piece's solved local position by name, and then scrambles them. Later events check
 * for a win, show the win or lose menu, rescramble the whole board or swap one random pair. A
 * one-pair swap requested while pieces are moving is retried from Update each frame. Piece names
 * under the holder must be unique, because Hashtable.Add throws on a repeated key.
 */
using UnityEngine;
using System.Collections;

public class GameKeeper : MonoBehaviour {
	
	public GameObject puzzle3x3Prefab;
	public GameObject puzzle4x4Prefab;
	public GameObject puzzle4x3Prefab;
	
	private GameObject puzzleHolder;
	private Transform[] puzzles;	
	
	private ArrayList startPos;
	private ArrayList randomPos;
	private ArrayList checkPos;
	private Hashtable startTable;
	private Hashtable randTable;
	
	public AudioClip winSound;
	public AudioClip loseSound;
	public AudioClip reloadSound;
	public GameObject time;
	public GameObject timeShuffle;
	
	public GameObject winMenuHolder;
	public GameObject loseMenuHolder;
	
	private bool needShuffle;
		
	/// <summary>
	/// GeneratePuzzle must run before Shuffle, because Shuffle reads the puzzleHolder that
	/// GeneratePuzzle sets.
	/// </summary>
	void Start() {			
		GameManager.Instance.gameEvent += onEventFired;		
		GeneratePuzzle();
		Shuffle();		
		if (GameManager.Instance.CurrentGameType == GameManager.GameType.TIME_ATACK) {			
			time.gameObject.SetActive(true);
		} else if (GameManager.Instance.CurrentGameType == GameManager.GameType.TIME_SHUFFLE) {			
			timeShuffle.gameObject.SetActive(true);
		}
		
		if (GameManager.Instance.IsSound) {			
			audio.Play();					
		}			
	}		
	
	private void Update() {
		if (needShuffle) {
			if (ShuffleOneAsync()) {				
				needShuffle = false;
			}
		}	
	}
	
	private void GeneratePuzzle() {
		
		if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.SMALL) {
			GameObject go = (GameObject)Instantiate(puzzle3x3Prefab, new Vector3(-9.015915f, 10.73145f, 181.863f), new Quaternion(0,0,0,0));
			CreatePuzzleHolder(go, "3x3");			
		} else if(GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.BIG) {
			GameObject go = (GameObject)Instantiate(puzzle4x4Prefab, new Vector3(1.504608f, 10.73145f, 181.6739f), new Quaternion(0,0,0,0));
			CreatePuzzleHolder(go, "4x4");
		} else if (GameManager.Instance.CurrentPuzzle == GameManager.PuzzleType.WIDE) {
			GameObject go = (GameObject)Instantiate(puzzle4x3Prefab,new Vector3(-0.09f, 8.708591f, 179.9819f), new Quaternion(0,0,0,0));	
			CreatePuzzleHolder(go, "4x3");
		}		
	}
	
	private void CreatePuzzleHolder(GameObject puzzle, string size) {
		// GetComponentsInChildren also returns the prefab's root. If several transforms carry the
		// name, the last one wins; if none does, puzzleHolder stays unset.
		Transform[] trans = puzzle.GetComponentsInChildren<Transform>();
		
		foreach(Transform tran in trans) {
			if (tran.gameObject.name.CompareTo(size) == 0) {
				puzzleHolder = tran.gameObject;
			}			
		}		
	}		
			
	private void Shuffle() {		 
		// Index 0 is the holder itself. ShufflePuzzle pairs indexes from 1 onward with the names
		// in startPos, which are taken from this same array in this same order.
		puzzles = puzzleHolder.GetComponentsInChildren<Transform>();
		startPos = new ArrayList();
		randomPos = new ArrayList();
		startTable = new Hashtable();
		randTable = new Hashtable();
			
		foreach (Transform tra in puzzles) {
			startPos.Add(tra.gameObject.name);
			// startTable, including the holder's own entry, is the solved layout used by
			// checkForWin and by every full reshuffle.
			startTable.Add(tra.gameObject.name, tra.localPosition);					
		}	
				
		startPos.RemoveAt(0); //remove self puzzleHolder from Transform[] puzzles array	
		ShufflePuzzle();	
		
		// A scramble that lands back on the solved layout gets one more pass, and that second
		// result is not rechecked.
		if (checkForWin() == true) {			
			ShufflePuzzle();
		}			
	}	
	
	private void onEventFired(object sender, GameEvent receivedEvent) {			
		if (receivedEvent.CurrentEvent == GameManager.GameEvents.CHECK) {
			if (checkForWin()) {
				GameManager.Instance.Win();
			}			
		} else if (receivedEvent.CurrentEvent == GameManager.GameEvents.WIN) {
			if (GameManager.Instance.IsSound) {				
				AudioSource.PlayClipAtPoint(winSound, transform.position, 1.0f);	
			}				
				winMenuHolder.gameObject.SetActive(true);
						
		} else if (receivedEvent.CurrentEvent == GameManager.GameEvents.SHUFFLE) {
			if (loseMenuHolder.gameObject.activeInHierarchy) {
				loseMenuHolder.SetActive(false);
			}			
			ShufflePuzzle();
			if (GameManager.Instance.IsSound) {
				AudioSource.PlayClipAtPoint(reloadSound, transform.position, 1.0f);	
			}
		} else if (receivedEvent.CurrentEvent == GameManager.GameEvents.SHUFFLE_ONE) {
			// While any piece is registered as moving, the swap is postponed. needShuffle makes
			// Update retry each frame, and IsShuffle is raised for the waiting period.
			if(GameManager.Instance.IsMoving == false) {
				ShuffleOnePuzzle();
				if (GameManager.Instance.IsSound) {
					AudioSource.PlayClipAtPoint(reloadSound, transform.position, 1.0f);	
				}
			} else {				
				needShuffle = true;			
				GameManager.Instance.IsShuffle = true;
			}
		} else if (receivedEvent.CurrentEvent == GameManager.GameEvents.LOSE) {
			loseMenuHolder.gameObject.SetActive(true);
			if (GameManager.Instance.IsSound) {
				AudioSource.PlayClipAtPoint(loseSound, transform.position, 1.0f);	
			}
		} else if (receivedEvent.CurrentEvent == GameManager.GameEvents.SOUND) {
			if (GameManager.Instance.IsSound) {
				audio.Play();	
			} else {
				audio.Stop();	
			}
		}		
	}


	private bool ShuffleOneAsync() {
		if(GameManager.Instance.IsMoving == false) {
			ShuffleOnePuzzle();
			if (GameManager.Instance.IsSound) {
				AudioSource.PlayClipAtPoint(reloadSound, transform.position, 1.0f);	
			}
			return true;
		} else 
			return false;
	}
	
	private bool checkForWin() {
		
		// Positions are read fresh on each call, and a single piece away from its stored solved
		// position means the puzzle is not yet won.
		Hashtable currentTable = new Hashtable();		

		foreach (Transform tra in puzzles) {
			currentTable.Add(tra.gameObject.name, tra.transform.localPosition); 
		}	
		
		foreach (Transform tr in puzzles) {
			if (startTable.ContainsKey(tr.gameObject.name)) {
				if ((Vector3) startTable[tr.gameObject.name] != (Vector3) currentTable[tr.gameObject.name]) {										
					return false;
				}
			}				
		}				
		return true;
	}
			
	private void ShufflePuzzle() {
		
		// Cloning the solved data means each full shuffle starts from the solved layout and
		// ignores the current board.
		randomPos = (ArrayList)startPos.Clone();		
		randTable = (Hashtable)startTable.Clone();
 
 		for(int i = 0; i < randomPos.Count; i++){
			// Random.Range with ints excludes the upper bound, so indexes run from 0 to Count-2
			// and the last name is never swapped. With 9 pieces, draws fall in 0..7. A round whose
			// two draws are equal does nothing.
			int jump1 = Random.Range(0,randomPos.Count-1);
			int jump2 = Random.Range(0,randomPos.Count-1);
			if(jump2 != jump1){
				Vector3 placement = (Vector3)randTable[randomPos[jump1]];
				randTable[randomPos[jump1]] = randTable[randomPos[jump2]];
				randTable[randomPos[jump2]] = placement;
			}
		}
	 	for(int i = 0; i < randomPos.Count; i++){
			// puzzles[0] is the holder, so piece i+1 receives the position now stored under name
			// i.
			puzzles[i+1].transform.localPosition = (Vector3)randTable[randomPos[i]];
		}
	}

	private void ShuffleOnePuzzle() {
		
		GameManager.Instance.IsShuffle = true;
		
		// Unlike ShufflePuzzle, this starts from the current positions, so one pair is exchanged
		// on the board as it stands. It also refreshes puzzles, which checkForWin reads.
		puzzles = puzzleHolder.GetComponentsInChildren<Transform>();
		
		ArrayList randomPosTemp = new ArrayList();				
		Hashtable randTableTemp = new Hashtable();
			
		foreach (Transform tra in puzzles) {
			randomPosTemp.Add(tra.gameObject.name);
			randTableTemp.Add(tra.gameObject.name, tra.localPosition);					
		}	
				
		randomPosTemp.RemoveAt(0); //remove self puzzleHolder from Transform[] puzzles array	

		int i = 0;
		// The draws repeat until two different indexes come up, so exactly one swap happens.
		while (i < 1) {
			
			int jump1 = Random.Range(0,randomPosTemp.Count-1);
			int jump2 = Random.Range(0,randomPosTemp.Count-1);
			
			if(jump2 != jump1) {
					Vector3 placement = (Vector3)randTableTemp[randomPosTemp[jump1]];
					randTableTemp[randomPosTemp[jump1]] = randTableTemp[randomPosTemp[jump2]];
					randTableTemp[randomPosTemp[jump2]] = placement;
					i++;
			}			
		}
		
	 	for(i = 0; i < randomPosTemp.Count; i++){
			puzzles[i+1].transform.localPosition = (Vector3)randTableTemp[randomPosTemp[i]];
		}
		
		GameManager.Instance.IsShuffle = false;
	}	
}
