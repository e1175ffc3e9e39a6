/*
 * Returns the inspector-assigned texture array for a category name; any other name, including a
 * different letter case, returns null.
 */
using UnityEngine;

public class List4x3 : MonoBehaviour {
	
	public Texture[] Landscapes;
	public Texture[] Animals;
	public Texture[] BlackAndWhite;
	
	public Texture[] getTextureList(string name) {					
		switch (name) {
			case "Landscapes":
				return Landscapes;
			case "Animals":
				return Animals;
			case "BlackAndWhite":
				return BlackAndWhite;
			default:
				return null;
		}
	}	
}
