/*
 * Shows the texture chosen on the selection screen on this object.
 */
using UnityEngine;

public class PuzzleMaterial : MonoBehaviour
{



    // Use this for initialization
	void Start ()
	{
	    this.gameObject.renderer.material.mainTexture = GameManager.Instance.CurrentPuzzleTexture;
	}
}
