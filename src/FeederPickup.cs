using UnityEngine;

/// <summary>
/// The feeder in the kitchen; botle is its bottle, shown again when a level is reset.
/// </summary>
public class FeederPickup : MonoBehaviour
{
    public GameObject botle;
}
