/*
 * At start, replaces this object's text, from GUIText or else TextMesh, with the string for
 * LocalizeKeyName in the system language.
 */
using UnityEngine;
using WyrmTale;

public class LanguageLocalization : MonoBehaviour {
	public string LocalizeKeyName;
	

	// Use this for initialization
	void Start () {
		if(guiText != null)
		{
			guiText.text = Strings.getKey(Application.systemLanguage, LocalizeKeyName);
		}
		else
		{
			TextMesh textMesh = gameObject.GetComponent<TextMesh> ();
			if(textMesh != null)
			{
				textMesh.text = Strings.getKey(Application.systemLanguage,LocalizeKeyName);
			}
		}
	}
}
