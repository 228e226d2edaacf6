// Stand-in for the first-person controller asset-store package (FPSPlayer, FPSRigidBodyWalker,
// SmoothMouseLook), written for this project. No walking or mouse look happens here: the player
// raises OnHitUsableItem when its aim meets a usable item, and mouse look keeps its angles.
using System;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public static event Action<Collider> OnHitUsableItem;

    /// <summary>
    /// The player's aim meets a usable item.
    /// </summary>
    public static void HitUsableItem(Collider item)
    {
        if (OnHitUsableItem != null)
        {
            OnHitUsableItem(item);
        }
    }

    internal static void ClearHandlers()
    {
        OnHitUsableItem = null;
    }
}

public class FPSRigidBodyWalker : MonoBehaviour
{
}

public class SmoothMouseLook : MonoBehaviour
{
    public float rotationX;
    public float rotationY;
}
