/*
 * Lets the mouse move this object only while KinhSoiLv8.check is false. Press calls
 * Level8Manager.KinhDrag, drag follows the cursor and release starts MoveBackKinh; once check is
 * set, all three do nothing.
 */
using UnityEngine;

public class KinhDragLv8 : MonoBehaviour
{
    Level8Manager level8Manager;
    KinhSoiLv8 kinhsoi;
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
        kinhsoi = FindObjectOfType<KinhSoiLv8>();
    }
    private void OnMouseDrag()
    {
        if (kinhsoi.check == false)
        {
            // z = 20 is the depth handed to ScreenToWorldPoint, and the object takes the resulting
            // z as well.
            Vector3 mousepos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(mousepos);
            transform.position = worldPosition;
        }    
    }    
    
    private void OnMouseDown()
    {
        if (kinhsoi.check == false)
        {
            level8Manager.KinhDrag();
        }   
    }
    private void OnMouseUp()
    {
        if (kinhsoi.check == false)
        {
            StartCoroutine(level8Manager.MoveBackKinh());
        }    
    }    
}
