/*
 * Each click toggles display, and the first click hides it because check starts out true.
 */
using UnityEngine;

public class SettingLv1 : MonoBehaviour
{
    public GameObject display;
    bool check;

    void Start()
    {
        check = true;
    }

    void OnMouseDown()
    {
        if (check == true)
        {
            display.SetActive(false);
        }
        else if (check == false)
        {
            display.SetActive(true);
        }

        check = !check;
    }
}
