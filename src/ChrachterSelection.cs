/*
 * Runs the skin selection screen. On load it grants and selects skin 3 on the first run, restores
 * the saved skin's snapshot and hides the lock screens of unlocked skins. ChangeSkin previews a
 * skin and fills its stat texts and bars. Select saves that skin's index under the Skin key, which
 * CarTransformer reads on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChrachterSelection : MonoBehaviour {

    public static string Skin = "skin";
    public Skins[] skins;

    public Button SelectButton;

    public Text _name;
    public Text age;
    public Text gender;
    public Text Hieght;
    public Image _power;
    public Image _stamina;
    public Image _damage;
    public Image _player;
    public Material PlayerBody;
    public static ChrachterSelection Instance;

    public int currentPlayer;
    void Awake()
    {
        Instance = this;
        // GetInt returns 0 for a missing key, so this block runs until fs is set. It needs at
        // least four skins.
        if(PlayerPrefs.GetInt("fs") == 0)
        {
            GameConfiguration.SetIntegerGameKeyValue(skins[3].name,1);
            GameConfiguration.SetIntegerGameKeyValue(Skin, 3); 
            PlayerPrefs.SetInt("fs",1);
        }
        currentPlayer = GameConfiguration.GetIntegerGameKeyValue(Skin);
        _player.sprite = skins[currentPlayer].Snap;
        for(int i = 0; i < skins.Length;i++)
        {
            // A skin counts as unlocked when the key named after it is 1 or unlock_all is 1.
            if(GameConfiguration.GetIntegerGameKeyValue(skins[i].name) == 1 || GameConfiguration.GetIntegerGameKeyValue("unlock_all") == 1)
            {
                skins[i].lockScreen.SetActive(false);
            }
        }
    }
    public void ActiveStore()
    {
        ActivePlayer();
    }

    public void ActivePlayer()
    {
        skins[currentPlayer].gameObject.SetActive(true);
        _name.text = skins[currentPlayer].name;
        age.text = skins[currentPlayer].age;
        gender.text = skins[currentPlayer].gender;
        Hieght.text = skins[currentPlayer].Hieght;
        // Image.fillAmount is clamped to 0..1, so stat values are expected in that range.
        _power.fillAmount = skins[currentPlayer].power;
        _stamina.fillAmount = skins[currentPlayer].stamina;
        _damage.fillAmount = skins[currentPlayer].damage;
    }

    public void ChangeSkin(int i)
    {
        // Hides the current preview before switching, so only one skin model is shown at a time.
        skins[currentPlayer].gameObject.SetActive(false);
        currentPlayer = i;
        SelectButton.interactable = true;
        ActivePlayer();
    }

    void PurchaseSkin(string sku)
    {
        IntegrationManager.Instance.PurchaseProduct(sku, () =>
        {
            Instance_OnItemPurchased(sku);
        });
    }

    void Instance_OnItemPurchased(string _productID)
    {
        GameConfiguration.SetIntegerGameKeyValue(_productID, 1);
        // Hides the lock screen of the skin that is current when the callback runs, while the key
        // it stores is the product ID.
        skins[currentPlayer].lockScreen.SetActive(false);
    }

    public void Select()
    {
        GameConfiguration.SetIntegerGameKeyValue(Skin, currentPlayer);
        skins[currentPlayer].gameObject.SetActive(false);
        _player.sprite = skins[currentPlayer].Snap;
        UIManageer.Instance.Back(); 
    }
    public void Back()
    {
        skins[currentPlayer].gameObject.SetActive(false);
    }
}

[System.Serializable]
public class Skins
{
    public string name;
    public string age;
    public string gender;
    public string Hieght;
    public float power;
    public float stamina;
    public float damage;
    public GameObject lockScreen;
    public GameObject gameObject;
    public Sprite Snap;
    public string sku;
}
