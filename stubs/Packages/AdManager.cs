// Stand-in for the ad service (adManager), written for this project: it loads and shows no ad,
// and says so on standard error.
using UnityEngine;

public class adManager
{
    static adManager instance;

    public static adManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new adManager();
            }
            return instance;
        }
    }

    public void ShowAd()
    {
        Debug.Log("adManager stand-in: no ad shown");
    }

    public void LoadAd(bool show)
    {
        Debug.Log("adManager stand-in: no ad loaded");
    }
}
