using UnityEngine;

/// <summary>
/// Scene singleton. Instance finds the component in the scene the first time it is read, or
/// again once the one it held was destroyed; a script may also set instance itself in Awake.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
