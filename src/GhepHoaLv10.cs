/*
 * Clicking this object starts the level manager's IconGhepHoa coroutine on this component.
 */
using UnityEngine;

public class GhepHoaLv10 : MonoBehaviour
{
    private Level10Manager level10Manager;

    private void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    private void OnMouseDown()
    {
        StartCoroutine(level10Manager.IconGhepHoa());
    }
}
