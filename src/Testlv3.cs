using UnityEngine;

/// <summary>
/// This behaviour is empty. Attaching it adds no input handling or per-frame work.
/// </summary>
public class Testlv3 : MonoBehaviour
{
	
}
