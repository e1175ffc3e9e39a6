/*
 * Shrinks the font by 5 on widths 321–599 and by 27 below that.
 */
using UnityEngine;

public class FontScale : MonoBehaviour {

	private void Start()
	{
		if(Screen.width < 600 && Screen.width > 320)
		{
			guiText.fontSize -= 5;
		}
		else if(Screen.width < 330)
		{
			guiText.fontSize -= 27;
		}
	}
}
