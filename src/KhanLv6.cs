/*
 * Drags this object under the mouse; khanlau's BoxCollider2D is enabled only while the button is
 * held, and press and release call Level6Manager's KhanClick and MoveBackKhan.
 */
using UnityEngine;

public class KhanLv6 : MonoBehaviour
{
   
    public GameObject khanlau;
    Level6Manager level6Manager;
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();   
    }
    void OnMouseDrag()
    {
        // The z of 20 is the depth in front of the main camera that ScreenToWorldPoint projects
        // onto.
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 mousePositionInWorld = Camera.main.ScreenToWorldPoint(mousePosition);
        transform.position = mousePositionInWorld;

    }
    void OnMouseDown()
    {            
        khanlau.GetComponent<BoxCollider2D>().enabled = true;
        level6Manager.KhanClick();       
    }
    void OnMouseUp()
    {
        khanlau.GetComponent<BoxCollider2D>().enabled = false; 
        StartCoroutine(level6Manager.MoveBackKhan());
    }
}
