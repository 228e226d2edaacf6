using UnityEngine;

/// <summary>
/// The wardrobe with the baby's clothes: its doors open and close through the "isOpen" bool of
/// its Animator.
/// </summary>
public class OpenWardrobe : Singleton<OpenWardrobe>
{
    public void SetupDoors(bool open)
    {
        GetComponent<Animator>().SetBool("isOpen", open);
    }
}
