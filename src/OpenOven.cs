using UnityEngine;

/// <summary>
/// The kitchen oven: its door opens and closes through the "isOpen" bool of its Animator, its
/// plate turns while it roasts, and the roasted chicken can then be picked up.
/// </summary>
public class OpenOven : Singleton<OpenOven>
{
    public Transform plate;
    public float plateSpeed = 90f;
    bool isRotating = false;

    void Update()
    {
        if (isRotating)
        {
            plate.localRotation = plate.localRotation * Quaternion.Euler(0, plateSpeed * Time.deltaTime, 0);
        }
    }

    public void SetOven(bool open)
    {
        GetComponent<Animator>().SetBool("isOpen", open);
    }

    public bool isDoorOpen()
    {
        return GetComponent<Animator>().GetBool("isOpen");
    }

    public void SetOvenRotation(bool val)
    {
        isRotating = val;
    }

    /// <summary>
    /// Opens the door and lets the chicken in the oven be taken.
    /// </summary>
    public void PickUpItem()
    {
        SetOven(true);
        Singleton<ReferenceManager>.Instance.chickenOven.GetComponent<Collider>().enabled = true;
    }
}
