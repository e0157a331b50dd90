/*
 * A cup the player drags while Level5Manager.checkLy is false. Pressing starts the manager's
 * DoSinhTo, and releasing sends the cup back with MoveBackCocSinhTo. Touching thung1 starts
 * DoVaoLyPhai, and touching thung2 starts DoVaoLyTrai.
 */
using UnityEngine;

public class DoSinhToLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDrag()
    {
        if (!level5Manager.checkLy)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        }
    }

    private void OnMouseDown()
    {
        StartCoroutine(level5Manager.DoSinhTo());
    }

    private void OnMouseUp()
    {
        if (!level5Manager.checkLy)
        {
            StartCoroutine(level5Manager.MoveBackCocSinhTo());
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "thung1")
        {
            // Setting the shared checkLy first freezes dragging and skips the move-back on
            // release.
            level5Manager.checkLy = true;
            StartCoroutine(level5Manager.DoVaoLyPhai());
        }
        if (other.tag == "thung2")
        {
            level5Manager.checkLy = true;
            StartCoroutine(level5Manager.DoVaoLyTrai());
        }
    }
}
