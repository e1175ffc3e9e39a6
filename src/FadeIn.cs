using UnityEngine;

public class FadeIn : MonoBehaviour {
	
	private Color black ;
	
	// Update is called once per frame
	void Update () {
		
		
		black = guiTexture.color;
		float alpha = black.a;
		
		// The alpha drops by 0.007 each frame and stops once it reaches zero, so it takes about
		// 143 frames from full opacity.
		if(alpha > 0f)
		{
			alpha -= 0.007f;
			guiTexture.color = new Color(black.r,black.g,black.b,alpha);
		}
	}
}
