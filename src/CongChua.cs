/*
 * Holds Spine animation names chosen in the Inspector. At Start it fetches the SkeletonAnimation
 * on the same object, replacing any reference assigned there.
 */
using UnityEngine;
using Spine.Unity;

public class CongChua : MonoBehaviour
{

	[SpineAnimation]
	public string dung;
	[SpineAnimation]
	public string dung2;
	[SpineAnimation]
	public string dung3;
	[SpineAnimation]
	public string dung4;
	[SpineAnimation]
	public string noichuyen;
	[SpineAnimation]
	public string vaytay;
	[SpineAnimation]
	public string votay;

									public SkeletonAnimation skeletonCongChua;
	// Use this for initialization
	void Start () {
		skeletonCongChua=GetComponent<SkeletonAnimation>();


	}
	
}
