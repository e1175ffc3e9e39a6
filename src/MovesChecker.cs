/*
 * Shows the current move count each time this object is enabled.
 */
using UnityEngine;

public class MovesChecker : MonoBehaviour {

	void OnEnable()
	{
		guiText.text = GameManager.Instance.getMoves().ToString();
	}
}
