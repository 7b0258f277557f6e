/*
 * Resets a transform to its parent's origin, with no rotation and unit scale.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static void ResetLocalTransform(this Transform transform)
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }
}
