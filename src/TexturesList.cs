/*
 * Holds a category's puzzle textures for each grid size, filled in the inspector.
 */
using UnityEngine;

public class TexturesList : MonoBehaviour
{
    public Texture[] Size4x3;
    public Texture[] Size4x4;
    public Texture[] Size3x3;
    
    
    
        
    

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Returns the array for "4x4" or "4x3"; any other string, including "3x3", gives Size3x3.
    /// </summary>
    public Texture[] getList(string size)
    {
        switch (size)
        {
            case "4x4":
                return Size4x4;
            case "4x3":
                return Size4x3;
            default:
                return Size3x3;
        }
    }
}
