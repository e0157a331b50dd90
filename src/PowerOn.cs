/*
 * Each press starts Level5Manager.PowerOn and then flips checkPower. Code in the coroutine before
 * its first yield sees the old value.
 */
using UnityEngine;

public class PowerOn : MonoBehaviour
{
    private Level5Manager level5Manager;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDown()
    {
        StartCoroutine(level5Manager.PowerOn());
        level5Manager.checkPower = !level5Manager.checkPower;
    }
}
