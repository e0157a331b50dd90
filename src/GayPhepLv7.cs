/*
 * Lets the player drag this object with the mouse and passes each step to the Level7Manager found
 * in Start: pressing calls ClickGayPhep, releasing runs MoveBackGayPhep, and touching a
 * "trangphuc"-tagged collider runs RacGayPhep.
 */
using UnityEngine;

public class GayPhepLv7 : MonoBehaviour
{
    private bool check;

    private Level7Manager level7Manager;

    private void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    private void OnMouseDrag()
    {
        if (!check)
        {
            // The z of 20 is the distance from the camera at which ScreenToWorldPoint places the
            // point.
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objectPosition = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objectPosition;
        }
    }

    private void OnMouseDown()
    {
        level7Manager.ClickGayPhep();
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level7Manager.MoveBackGayPhep());
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "trangphuc")
        {
            // Once set, this flag stays set, so later drags and releases do nothing.
            check = true;
            StartCoroutine(level7Manager.RacGayPhep());
        }
    }
}
