using UnityEngine;

/// <summary>
/// A toy in the room, at the same index in ReferenceManager.roomToys as its copy in handToys.
/// </summary>
public class ToyPickup1 : MonoBehaviour
{
    /// <summary>
    /// The held toy leaves the hand and is back in the room.
    /// </summary>
    public void DropItem()
    {
        ReferenceManager referenceManager = Singleton<ReferenceManager>.Instance;
        int toyId = System.Array.IndexOf(referenceManager.roomToys, gameObject);
        referenceManager.handToys[toyId].SetActive(false);
        gameObject.SetActive(true);
        referenceManager.HasBabyItem = false;
        referenceManager.SetBabyItem(null);
    }
}
