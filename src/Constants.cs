using UnityEngine;

/// <summary>
/// Stored settings and small helpers shared by the scripts.
/// </summary>
public static class Constants
{
    /// <summary>
    /// 1 means sound is on, 0 off. On is the default until a value is stored.
    /// </summary>
    public static int isSoundEnabled = 1;

    public static int GetSoundValue()
    {
        isSoundEnabled = PlayerPrefs.GetInt("Sound", 1);
        return isSoundEnabled;
    }

    public static void SetSound(int value)
    {
        isSoundEnabled = value;
        PlayerPrefs.SetInt("Sound", value);
    }

    public static void EnableCollider(GameObject obj, bool value)
    {
        obj.GetComponent<Collider>().enabled = value;
    }

    /// <summary>
    /// Sets the "_Blend" float of the object's material: 0 is the first look, 1 the second.
    /// </summary>
    public static void SetMateraial(GameObject obj, float value)
    {
        obj.GetComponent<Renderer>().material.SetFloat("_Blend", value);
    }
}
