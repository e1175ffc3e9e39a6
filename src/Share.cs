/*
 * Opens a fixed web page when a touch lies on this object's GUITexture, the object is active, and
 * Fire1 went down that frame.
 */
using UnityEngine;

public class Share : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {

            if (guiTexture.gameObject.activeInHierarchy)
            {
                if (guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetButtonDown("Fire1"))
                        Application.OpenURL("https://www.facebook.com/pages/Example-Studio/000000000000000");
              }
                
               
            }
        }
    }
}
