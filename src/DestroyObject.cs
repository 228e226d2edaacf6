using UnityEngine;

/// <summary>
/// Removes its object a while after it starts, as the thrown diaper once it has landed.
/// </summary>
public class DestroyObject : MonoBehaviour
{
    public float lifeTime = 3f;

    void Start()
    {
        Destroy(gameObject, lifeTime);
    }
}
