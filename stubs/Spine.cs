// Stand-in for the Spine runtime's Unity component: the princess's skeleton animation. Nothing is drawn.
using System;
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAnimationAttribute : Attribute { }
}
