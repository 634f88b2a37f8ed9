/*
 * Builds the store UI at Start from categories set in the inspector: one button per main category
 * and, for categories with items, a scroll panel filled with UIStoreSubCategory entries. Selecting
 * a main category highlights its button, fades every panel out and then fades its own panel in.
 * Panels are matched to categories by reading the category of the first item in each panel. The
 * serializable classes describe each item's price, purchase type, IAP details and rewarded-video
 * terms.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WatchVideo
{
    public bool isItemAvailableOnRewardedVideo;
    /// <summary>
    /// Number of rewarded videos needed to unlock the item, compared against a per-SKU counter in
    /// GameStoreManager.
    /// </summary>
    public int videoCount;
}

[System.Serializable]
public class StoreCategory
{
    public string category;

    public bool haveSubCategories;
    public SubCategoryAttributes[] subCategories;
}

[System.Serializable]
public class SubCategoryAttributes
{
    public string itemName;
    public PurchaseType purchaseType;
    /// <summary>
    /// Added under the SKU key on a cash purchase and shown as the item's value.
    /// </summary>
    public int itemQuantity;
    public Sprite itemSprite;
    public int itemPrice;
    /// <summary>
    /// Parsed as an int when the item is equipped.
    /// </summary>
    public string itemKey;
    public bool isOneTimePurchase;
    public IAPAttributes iAP;
    public WatchVideo watchVideo;
}

[System.Serializable]
public class IAPAttributes
{
    public bool isIAP;
    /// <summary>
    /// Also serves as the PlayerPrefs key for ownership or count, and prefixed with "RV" as the key
    /// for the video counter.
    /// </summary>
    public string itemSKU;
    public string itemIAPPrice;
}

public class UIStore : FadeInOut
{
    [SerializeField]
    private StoreCategory[] mainCategories;

    [SerializeField]
    private Sprite unSelected_MainCategoryBG, selected_MainCategoryBG;

    [SerializeField]
    private GameObject item_MainCategory;

    [SerializeField]
    private GameObject item_SubCategory;

    [SerializeField]
    private GameObject pnl_SubCategory;

    [SerializeField]
    private Transform parent_MainCategory;

    [SerializeField]
    private Transform parent_SubCategory;

    List<StoreMainCategoryItem> ref_mainCategories = new List<StoreMainCategoryItem>();

    List<ScrollRect> ref_SubCategories = new List<ScrollRect>();

    [HideInInspector]
    public GameScene currentScene;

    /// <summary>
    /// Panels and items are created before base.Start runs, and every item is initialized again
    /// afterwards.
    /// </summary>
    public override void Start()
    {
        InitGameStore();
        base.Start();
        InitSubCatagories();
    }

    /// <summary>
    /// mainCategories must not be empty, because the first category is selected at the end of this
    /// method.
    /// </summary>
    public void InitGameStore()
    {
        foreach(StoreCategory item in mainCategories)
        {
            GameObject mainCategoryObj = Instantiate(item_MainCategory);
            StoreMainCategoryItem mainCategory = mainCategoryObj.GetComponent<StoreMainCategoryItem>();
            ref_mainCategories.Add(mainCategory);
            mainCategory.InitCategory(unSelected_MainCategoryBG, item.category);
            mainCategory.onCategory += OnMainCategory;
            mainCategory.transform.SetParent(parent_MainCategory, false);

            if (item.haveSubCategories)
            {
                // A category flagged as having sub-categories but with an empty array gets a
                // button and no panel.
                if (!item.subCategories.Length.Equals(0))
                {
                    GameObject panel = Instantiate(pnl_SubCategory);
                    panel.name = item.category;
                    panel.transform.SetParent(parent_SubCategory, false);
                    ref_SubCategories.Add(panel.GetComponent<ScrollRect>());

                    Transform subCategoryParent = panel.GetComponent<ScrollRect>().content.transform;

                    for (int i = 0; i < item.subCategories.Length; i++)
                    {
                        GameObject subCategoryObj = Instantiate(item_SubCategory);
                        subCategoryObj.transform.SetParent(subCategoryParent, false);
                        UIStoreSubCategory subCategory = subCategoryObj.GetComponent<UIStoreSubCategory>();
                        subCategory.InitItem(item.category, item.subCategories[i]);
                    }

                }
            }
        }

        // If no panel was built, the later panel lookup indexes an empty list and throws.
        SwitchBetweenMainCategoriesItems(ref_mainCategories[0].btn_Category);
        SwitchBetweenSubCategoriesItems(ref_mainCategories[0].GetCategory());
    }

    void OnMainCategory(string category, Button btn)
    {
        SwitchBetweenMainCategoriesItems(btn);
        SwitchBetweenSubCategoriesItems(category);
    }

    /// <summary>
    /// Refreshes every item's texts from saved state, for example showing Purchased for owned
    /// one-time items.
    /// </summary>
    public void InitSubCatagories()
    {
        foreach (ScrollRect scrollRect in ref_SubCategories)
        {
            foreach (Transform child in scrollRect.content.transform) 
            {
                UIStoreSubCategory item = child.GetComponent<UIStoreSubCategory>();
                item.InitItem(item.category, item.itemAttributes);
            }
        }
    }

    /// <summary>
    /// Returns 0 when no panel matches, so an unmatched category shows the first panel. Example:
    /// with panels for "Guns" and "Horses", "Horses" gives 1 and "Hats" gives 0.
    /// </summary>
    int GetIndexOfCategory(string category)
    {
        int count = 0;
        int index = 0;
        foreach (ScrollRect sr in ref_SubCategories)
        {
            string s = sr.content.transform.GetComponentInChildren<UIStoreSubCategory>().GetCategory();
            if (s.Equals(category)) 
            {
                index = count;
                break;
            }
            count++;
        }
        return index;
    }

    void SwitchBetweenMainCategoriesItems(Button btn)
    {
        foreach(StoreMainCategoryItem item in ref_mainCategories)
        {
            item.btn_Category.image.sprite = unSelected_MainCategoryBG;
        }

        btn.image.sprite = selected_MainCategoryBG;
    }

    void SwitchBetweenSubCategoriesItems(string category)
    {

        foreach (ScrollRect item in ref_SubCategories)
        {
            item.GetComponent<FadeInOut>().SetAlpha(0f);
        }

        // WaitForSeconds runs on scaled time, so with time stopped or nearly stopped the panel is
        // shown at once. Otherwise it is shown after 0.1 scaled seconds.
        if(Time.timeScale <= 0.1f)
            ref_SubCategories[GetIndexOfCategory(category)].GetComponent<FadeInOut>().SetAlpha(1f);
        else
            StartCoroutine(WaitBeforeFadeIn(0.1f, category));
    }

    IEnumerator WaitBeforeFadeIn(float t, string category)
    {
        yield return new WaitForSeconds(t);
        ref_SubCategories[GetIndexOfCategory(category)].GetComponent<FadeInOut>().SetAlpha(1f);
    }

}
