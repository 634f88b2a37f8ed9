// Stand-in for the ad and in-app-billing SDK integration. Billing always answers unpaid; a rewarded video
// "plays" for a few seconds of game time and then rewards; interstitials are only logged.
using System;
using System.Collections;
using UnityEngine;

public enum EventName
{
    EventLoadlevel,
    EventBack
}

public class IntegrationManager : MonoBehaviour
{
    public static IntegrationManager Instance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public virtual void PurchaseProduct(string sku, Action onPurchased)
    {
        Debug.Log("Billing: the purchase of " + sku + " was not completed");
    }

    public void ShowRewardedVideo(Action onRewarded)
    {
        Debug.Log("Ads: rewarded video playing");
        StartCoroutine(PlayVideo(onRewarded));
    }

    IEnumerator PlayVideo(Action onRewarded)
    {
        yield return new WaitForSeconds(3f);
        Debug.Log("Ads: rewarded video finished");
        onRewarded();
    }

    public void GameEvent(EventName e)
    {
        Debug.Log("Ads: interstitial for " + e);
    }
}
