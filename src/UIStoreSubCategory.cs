/*
 * Represents one store item button. InitItem copies an item's data into its texts and image, and
 * the price label also carries state, reading "Equip" or "Purchased" for owned one-time items. A
 * click forwards the item to GameStoreManager as an equip or a purchase depending on that label,
 * and does nothing when it reads "Purchased".
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class UIStoreSubCategory : MonoBehaviour
{
    [SerializeField]
    private Text txt_Tittle, txt_Value, txt_Price, txt_categoryChar;

    [SerializeField]
    private Image spr_Image;

    [HideInInspector]
    public string category;

    [HideInInspector]
    public SubCategoryAttributes itemAttributes;

    private Button btn_Category;

    private void Awake()
    {
        btn_Category = GetComponent<Button>();
        btn_Category.onClick.AddListener(OnCategory);
    }

    public void InitItem(string cate, SubCategoryAttributes item)
    {
        category = cate;
        this.itemAttributes = item;
        txt_Tittle.text = item.itemName;
        txt_Value.text = item.itemQuantity.ToString();

        spr_Image.sprite = item.itemSprite;

        txt_categoryChar.text = GetFirstAlphabet(cate);

        // Shows the IAP price text only for IAP items whose cash price is 0.
        if (item.iAP.isIAP && item.itemPrice.Equals(0))
        {
            txt_Price.text = item.iAP.itemIAPPrice;
        }
        else
        {
            txt_Price.text = item.itemPrice.ToString();
        }

        if(item.isOneTimePurchase)
        {                
            // An item counts as owned when its SKU key or the "unlock_all" key is 1. A UIStore
            // must exist in the scene, or FindObjectOfType returns null.
            if(GameConfiguration.GetIntegerGameKeyValue(item.iAP.itemSKU).Equals(1) || GameConfiguration.GetIntegerGameKeyValue("unlock_all").Equals(1))
            {
                if (GameObject.FindObjectOfType<UIStore>().currentScene == GameScene.Gameplay)
                {
                    txt_Price.text = "Equip";
                }
                else
                {
                    txt_Price.text = "Purchased";
                }

            }
        }
    }

    /// <summary>
    /// Throws for an empty category name.
    /// </summary>
    string GetFirstAlphabet(string str)
    {
        char[] chr = str.ToCharArray();
        return chr[0].ToString();
    }

    public string GetCategory()
    {
        return category;
    }

    void OnCategory()
    {
        if (txt_Price.text == "Equip")
        {
            Singleton<GameStoreManager>.Instance.PurchaseProduct(this, true);
        }
        else if (txt_Price.text != "Purchased")
        {
            Singleton<GameStoreManager>.Instance.PurchaseProduct(this, false);
        }
    }
}
