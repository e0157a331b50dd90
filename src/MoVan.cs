using UnityEngine;

public class MoVan : MonoBehaviour {

    public CocNuoc cocnuoc;
    public GameObject clickEffec;

    /// <summary>
    /// Each click starts a new run of CocNuoc.MoVan. This script does no gating of its own.
    /// </summary>
    private void OnMouseDown()
    {
        GameObject effect = Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity);
        Destroy(effect, 0.5f);
        StartCoroutine(cocnuoc.MoVan());
    }
}
