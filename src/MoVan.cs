/*
 * A click spawns a brief click effect and runs CocNuoc.MoVan as this component's coroutine.
 */
using UnityEngine;

public class MoVan : MonoBehaviour {

    public CocNuoc cocnuoc;
    public GameObject clickEffec;

    private void OnMouseDown()
    {
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        StartCoroutine(cocnuoc.MoVan());
    }
}
