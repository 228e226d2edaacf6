// Stand-in for the minimap asset-store package (bl_MiniMapItem), written for this project.
// An item's marker is shown or hidden; no map is drawn.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool isShown = true;

    public void ShowItem()
    {
        isShown = true;
    }

    public void HideItem()
    {
        isShown = false;
    }
}
