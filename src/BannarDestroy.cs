/*
 * Calls MelrovikAds.destroyBanners when the object starts and again on every frame, logging only
 * the first call.
 */
using UnityEngine;
using SelteMex;

public class BannarDestroy : MonoBehaviour
{
    void Start()
    {
        SelteMex.MelrovikAds.destroyBanners();
        Debug.Log("MelrovikAds.destroyBanners ");
    }

    void Update()
    {
        SelteMex.MelrovikAds.destroyBanners();
    }
}
