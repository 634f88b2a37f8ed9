/*
 * Handles store purchases for the item a UIStoreSubCategory button passes in, keeping it in
 * currentItemObj and currentItem so later callbacks act on it. A cash purchase deducts the saved
 * cash balance and adds the item's quantity under its SKU key. When cash falls short, the player
 * is offered an in-app purchase and, if the item allows it, rewarded videos counted per SKU.
 * IntegrationManager callbacks report purchase and video completion. A success refreshes the
 * item's button and shows a confirmation through UIPopup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameStoreManager : Singleton<GameStoreManager>
{
    private UIPopup popup;
    private FadeInOut fade;
    private UIStoreSubCategory currentItemObj;
    private SubCategoryAttributes currentItem;

    /// <summary>
    /// Overrides the singleton base's Awake without calling it; only DontDestroyOnLoad runs here.
    /// </summary>
    public override void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Uses the first UIPopup and FadeInOut found in the scene at Start.
    /// </summary>
    void Start()
    {
        popup = FindObjectOfType<UIPopup>();
        fade = FindObjectOfType<FadeInOut>();
    }

    public void PurchaseProductByCash(UIStoreSubCategory item)
    {
        int cashNumer = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey);
    }

    public void PurchaseProductByGold(UIStoreSubCategory item)
    {
        int goldNumber = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameGoldKey);
    }

    /// <summary>
    /// The completion callback reads currentItem when it fires, not when the purchase starts. A
    /// newer PurchaseProduct call in between therefore changes which item gets credited.
    /// </summary>
    void DoInApp()
    {
        popup.Dismiss();
        IntegrationManager.Instance.PurchaseProduct(currentItem.iAP.itemSKU, () =>
        {
            Instance_OnItemPurchased(currentItem.iAP.itemSKU);
        });
    }

    /// <summary>
    /// Ignores IDs that don't match the current item's SKU. Setting the SKU key to 1 is what
    /// UIStoreSubCategory reads as owned for one-time items.
    /// </summary>
    void Instance_OnItemPurchased(string _productID)
    {
        if (_productID.Equals(currentItem.iAP.itemSKU))
        {
            GameConfiguration.SetIntegerGameKeyValue(currentItem.iAP.itemSKU, 1);
            PurchaseItemSuccessfull();
        }
    }

    void OnYes()
    {
        fade.SetAlpha(0f);
        popup.Dismiss();
    }
    void OnNo()
    {
        fade.SetAlpha(0f);
        popup.Dismiss();
    }

    /// <summary>
    /// A true val means the button showed "Equip". In that case itemKey must hold an int, or
    /// int.Parse throws FormatException. Otherwise the method branches on the item's purchase type.
    /// </summary>
    public void PurchaseProduct(UIStoreSubCategory item, bool val)
    {
        currentItemObj = item;
        currentItem = currentItemObj.itemAttributes;

        if (val)
        {
            EquipItem(int.Parse(currentItem.itemKey));
        }
        else
        {
            switch (currentItem.purchaseType)
            {
                case PurchaseType.Cash:
                    PurchaseByCash();
                    break;

                case PurchaseType.Gold:
                    break;

                case PurchaseType.IAP:
                    DoInApp();
                    break;
            }
        }

    }

    /// <summary>
    /// Example: cash 300 and price 250 saves 50 and adds itemQuantity to the SKU's count. When cash
    /// is short, it shows a three-button popup (buy, watch video, cancel) if the item is available
    /// on rewarded video, or a two-button popup otherwise.
    /// </summary>
    void PurchaseByCash()
    {
        int cashNumer = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey);

        if (currentItem.itemPrice <= cashNumer)
        {
            cashNumer -= currentItem.itemPrice;

            GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameCashKey, cashNumer);

            GameConfiguration.SetVariableIntegerGameKeyValue(currentItem.iAP.itemSKU, currentItem.itemQuantity);

            PurchaseItemSuccessfull();
        }
        else if (currentItem.watchVideo.isItemAvailableOnRewardedVideo)
        {
            // Progress is shown as videos watched so far, stored under "RV" plus the SKU, over
            // videoCount.
            popup.Show(UIPopupType.ThreeButtonPopup, "SORRY", "You don't have enough cash to buy this item!!! \n Would you like to purchase this item for " + currentItem.iAP.itemIAPPrice + " . \n Complete " + GameConfiguration.GetIntegerGameKeyValue("RV" + currentItem.iAP.itemSKU) + "/" + currentItem.watchVideo.videoCount+" videos to get this item.",
            new KeyValuePair<string, Action>("Buy", () =>
            {
                DoInApp();
            }),
            new KeyValuePair<string, Action>("WatchVideo", () =>
            {
                WatchVideo();
            }),
            new KeyValuePair<string, Action>("Cancel", () =>
            {
                popup.Dismiss();
            }));


        }
        else
        {
            popup.Show(UIPopupType.TwoButtonPopup, "SORRY", "You don't have enough cash to buy this item!!! \n Would you like to purchase this item for " + currentItem.iAP.itemIAPPrice + " .",
            new KeyValuePair<string, Action>("Buy", () =>
            {
                DoInApp();
            }),
            new KeyValuePair<string, Action>("NO", () =>
            {
                popup.Dismiss();
            }));
        }
    }

    /// <summary>
    /// The popup is dismissed as soon as the video is requested, without waiting for the callback.
    /// Nothing happens when IntegrationManager.Instance is missing.
    /// </summary>
    void WatchVideo()
    {
        if (IntegrationManager.Instance)
        {
            IntegrationManager.Instance.ShowRewardedVideo(() =>
            {
                Instance_OnRewardedVideoCallBack();
            });
            popup.Dismiss();
        }
    }

    /// <summary>
    /// Each completed video increments the "RV" plus SKU counter. When the counter equals
    /// videoCount, the item is marked owned and the counter goes back to 0. Example: videoCount 3
    /// and counter 2 gives 3, a match, so the item unlocks.
    /// </summary>
    void Instance_OnRewardedVideoCallBack()
    {
        Debug.Log("abc");
        int video = GameConfiguration.GetIntegerGameKeyValue("RV" + currentItem.iAP.itemSKU);
        video++;
        GameConfiguration.SetIntegerGameKeyValue("RV" + currentItem.iAP.itemSKU, video);

        if (currentItem.watchVideo.videoCount.Equals(video))
        {
            GameConfiguration.SetIntegerGameKeyValue(currentItem.iAP.itemSKU, 1);
            GameConfiguration.SetIntegerGameKeyValue("RV"+currentItem.iAP.itemSKU, 0);
            PurchaseItemSuccessfull();
        }
    }

    /// <summary>
    /// Re-initializing the remembered button lets its price label switch to Purchased or Equip from
    /// the newly saved state.
    /// </summary>
    void PurchaseItemSuccessfull()
    {
        currentItemObj.InitItem(currentItemObj.category, currentItem);
        Debug.Log(currentItemObj.category + "      " + currentItem.itemName);
        popup.Show(UIPopupType.OneButtonPopup, "Congratulations", "You have successfully purchased " + currentItem.itemName + " item.",
            new KeyValuePair<string, Action>("OK", () =>
            {
                popup.Dismiss();
            }));
    }

    public void EquipItem(int i)
    {
    }
}
