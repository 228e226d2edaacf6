using UnityEngine;

/// <summary>
/// A copy of a transform's pose, kept apart from the transform so it can be loaded back later.
/// </summary>
public class Trans2
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale;

    public Trans2(Transform transform)
    {
        position = transform.position;
        rotation = transform.rotation;
        localScale = transform.localScale;
    }
}

public static class TransformExtensions
{
    public static void LoadTrans(this Transform transform, Trans2 trans)
    {
        transform.position = trans.position;
        transform.rotation = trans.rotation;
        transform.localScale = trans.localScale;
    }
}
