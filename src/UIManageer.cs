/*
 * Drives the main menu. Each screen method fades its screen in and the menu out through FadeInOut
 * or UIStore alphas, sets the title and back-button sprite, and records the screen in
 * currentState, which Back reads to reverse that step. Dialogs for rating, purchases, links and
 * exit go through the scene's UIPopup, and choices persist through GameConfiguration keys. Awake
 * looks up the scene's UIStore and UIPopup, so both must be present.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManageer : MonoBehaviour
{
    [Header("Required Objects")]
    [SerializeField] private GameObject loadingScreen;
    [SerializeField] private GameObject settingScreen;
    public GameObject dailyBonusScreen;
    [SerializeField] private GameObject storeScreen;
    [SerializeField] private GameObject mainMenuScreen;
    [SerializeField] private GameObject characterScreen;
    [SerializeField] private GameObject player;
    [SerializeField] public UIPopup popUp;

    [Header("Back Button")]
    [SerializeField] private Button btn_Back;
    [SerializeField] private Sprite spr_Back;
    [SerializeField] private Sprite spr_Exit;

    [Header("Header Texts")]
    [SerializeField] private Text titleText;
    [SerializeField] private Text Cash;

    /// <summary>
    /// Records which screen is showing; Back and the Exit dialog's No button depend on it.
    /// </summary>
    [HideInInspector] public uiState currentState;
    /// <summary>
    /// Set in Awake; a later UIManageer replaces it rather than being destroyed.
    /// </summary>
    public static UIManageer Instance;
    /// <summary>
    /// Body texts for the two-button dialogs below.
    /// </summary>
    public class Massege
    {
        public static string privcyPolicy = "You want to read our privacy policy ?";
        public static string rateUs = "Please share you valuable feedback ?";
        public static string moreGames = "Would you like to try more game from our store ?";
        public static string exit = "Sure! you want to exit ?";
        public static string unlockAll = "You want to purchase our Adsfree Version plus all weapons Unlocked?";
        public static string removeAds = "You want to purchase our Adsfree Version?";
    }
    // Use this for initialization
    private void Awake()
    {
        Instance = this;

        currentState = uiState.MainMenu;
        titleText.text = "Main Menu";
        // When this runs before that FadeInOut's Start, the Start applies the target of 1
        // directly, so the menu shows at full alpha from its first frame.
        mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(1);
        btn_Back.image.sprite = spr_Exit;
        FindObjectOfType<UIStore>().currentScene = GameScene.MainMenu;
        // Passing false applies the saved setting without toggling it: a stored 0 plays the music,
        // and a stored 1 keeps it stopped.
        CheckSound(false);
        storeScreen = FindObjectOfType<UIStore>().gameObject;
        popUp = FindObjectOfType<UIPopup>();

        // Restores normal time; FadeInOut snaps instead of animating at a time scale of 0.1 or
        // below.
        Time.timeScale = 1;

        // Integer Random.Range excludes the upper bound, so this is 1 for one of the three values
        // 0, 1, 2. The rate prompt also needs the saved rated flag to be 0.
        if (UnityEngine.Random.Range(0, 3) == 1)
        {
            if (GameConfiguration.GetIntegerGameKeyValue("rated") == 0)
            {
                RateUs();
            }
        }
        else if (UnityEngine.Random.Range(0, 2) == 1)
        {
           if(GameConfiguration.GetIntegerGameKeyValue("unlock_all") == 0)
           {
              
           }
        }

    }

    private void Start()
    {
        // ranNum is 0 to 3. A 1 offers the rate prompt if the app is not yet rated, a 0 always
        // offers unlock-all, and 2 or 3 show nothing.
        int ranNum = UnityEngine.Random.Range(0, 4);
        if (ranNum == 1)
        {
            if (GameConfiguration.GetIntegerGameKeyValue("rated") == 0)
            {
                RateUs();
            }
        }
        else if(ranNum == 0)
        {
            unlock_all();
        }
    }

    public void Start_Buttton()
    {
        loadingScreen.SetActive(true);
    }

    public void PrivcyPolicy()
    {
        // Both buttons dismiss the dialog; only Yes opens the policy page first.
        System.Action yes = () =>
        {
            Application.OpenURL("https://policy.example/home");
            popUp.Dismiss();
        };
        popUp.Show(
           UIPopupType.TwoButtonPopup,
           "Privacy Policy",
           Massege.privcyPolicy,
           new KeyValuePair<string, System.Action>("Yes", yes),
           new KeyValuePair<string, System.Action>("NO", () =>
           {
               popUp.Dismiss();
           })
       );
    }

    public void RateUs()
    {
        // Yes opens this app's store page, built from Application.identifier, and saves rated as
        // 1, which stops the random prompts in Awake and Start. No leaves the flag at 0, so the
        // prompt can return.
        System.Action yes = () =>
         {

             Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
             GameConfiguration.SetIntegerGameKeyValue("rated", 1);
             popUp.Dismiss();
         };

        popUp.Show(
            UIPopupType.TwoButtonPopup,
            "Rate Us",
            Massege.rateUs,
            new KeyValuePair<string, System.Action>("Yes", yes),
            new KeyValuePair<string, System.Action>("NO", () =>
            {
                popUp.Dismiss();
            })
        );
    }

    public void ShowLeaderboard()
    {     
    }
    
    /// <summary>
    /// Records a completed purchase: the remove-ads key or unlock_all is saved as 1, and any other
    /// product id changes nothing.
    /// </summary>
    void Instance_OnItemPurchased(string _productID)
    {
        if (_productID == GameConfiguration.gameRemoveAdsKey)
        {
            GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameRemoveAdsKey, 1);
        }
        else if (_productID == "unlock_all")
        {
            GameConfiguration.SetIntegerGameKeyValue("unlock_all", 1);
        }
    }

    public void Remove_Ads()
    {
        // The dialog is dismissed right after the purchase is requested. The flag is saved by the
        // completion callback handed to IntegrationManager, not here.
        System.Action yes = () =>
        {
            IntegrationManager.Instance.PurchaseProduct("remove_ads", () => Instance_OnItemPurchased("remove_ads"));
            popUp.Dismiss();
        };

        popUp.Show(
               UIPopupType.TwoButtonPopup,
               "Remove Ads",
               Massege.removeAds,
               new KeyValuePair<string, System.Action>("Yes", yes),
               new KeyValuePair<string, System.Action>("NO", () =>
               {
                   popUp.Dismiss();
               })
           );
    }

    public void unlock_all()
    {
        // Same flow as Remove_Ads, using the unlock_all product.
        System.Action yes = () =>
        {
            IntegrationManager.Instance.PurchaseProduct("unlock_all", () => Instance_OnItemPurchased("unlock_all"));
            popUp.Dismiss();
        };

        popUp.Show(
               UIPopupType.TwoButtonPopup,
               "Unlock All",
               Massege.unlockAll,
               new KeyValuePair<string, System.Action>("Yes", yes),
               new KeyValuePair<string, System.Action>("NO", () =>
               {
                   popUp.Dismiss();
               })
           );
    }

    public void moreGames()
    {
        // Yes opens the developer's store listing and dismisses the dialog.
        System.Action yes = () =>
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
            popUp.Dismiss();
        };

       popUp.Show(
            UIPopupType.TwoButtonPopup,
            "More Games",
            Massege.moreGames,
            new KeyValuePair<string, System.Action>("Yes", yes),
            new KeyValuePair<string, System.Action>("NO", () =>
            {
                popUp.Dismiss();
            })
        );
    }

    public void Exit()
    {
        // Yes quits the application; No closes the dialog and sets the state back to the main
        // menu.
        System.Action yes = () =>
        {
            Application.Quit();
        };

        popUp.Show(
            UIPopupType.TwoButtonPopup,
            "Exit",
            Massege.exit,
            new KeyValuePair<string, System.Action>("Yes", yes),
            new KeyValuePair<string, System.Action>("NO", () =>
            {
                popUp.Dismiss();
                currentState = uiState.MainMenu;
            })
        );
        // The back ad event is sent when the dialog opens, before any choice is made, and only
        // while GameConfiguration.displayAds() returns true.
        if (GameConfiguration.displayAds())
        {
            IntegrationManager.Instance.GameEvent(EventName.EventBack);
        }

    }

    public void Store()
    {
        // The store screen is faded through its UIStore component rather than through FadeInOut.
        storeScreen.GetComponent<UIStore>().SetAlpha(1);
        mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(0);
        titleText.text = "Store";
        btn_Back.image.sprite = spr_Back;
        currentState = uiState.Store;
    }

    public void Settings()
    {
        settingScreen.GetComponent<FadeInOut>().SetAlpha(1);
        mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(0);
        titleText.text = "Settings";
        btn_Back.image.sprite = spr_Back;
        currentState = uiState.Settings;

        if(GameConfiguration.displayAds())
        {
        }
    }

    public void DailyBonus()
    {
        dailyBonusScreen.GetComponent<FadeInOut>().SetAlpha(1);
        mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(0);
        titleText.text = "Daily Bonus";
        btn_Back.image.sprite = spr_Back;
        currentState = uiState.DailyBonus;
    }

    [ContextMenu("open selection")]
    public void characterSlection()
    {
        // Fades out every other screen, not only the menu, so it works from any state. It can also
        // be run from the component's context menu in the editor.
        characterScreen.GetComponent<FadeInOut>().SetAlpha(1);
        mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(0);
        storeScreen.GetComponent<UIStore>().SetAlpha(0);
        settingScreen.GetComponent<FadeInOut>().SetAlpha(0);
        dailyBonusScreen.GetComponent<FadeInOut>().SetAlpha(0);
        titleText.text = "Character Slection";
        btn_Back.image.sprite = spr_Back;
        currentState = uiState.characterSlection;
        // Hands over to ChrachterSelection once the screens are set.
        ChrachterSelection.Instance.ActiveStore();

    }

    public void UpdateCash()
    {
        // Shows the saved cash amount as plain text.
        Cash.text = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey).ToString();
    }

    public void Back()
    {
        // Each case undoes the screen method that set the state: it fades that screen out and the
        // menu in, restores the title and exit sprite, and returns the state to MainMenu. From
        // MainMenu itself it opens the exit dialog.
        switch (currentState)
        {
            case uiState.MainMenu:
                Exit();
                break;
            case uiState.Store:
                mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(1);
                storeScreen.GetComponent<UIStore>().SetAlpha(0);
                titleText.text = "Main Menu";
                btn_Back.image.sprite = spr_Exit;
                currentState = uiState.MainMenu;
                break;
            case uiState.Settings:
                mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(1);
                settingScreen.GetComponent<FadeInOut>().SetAlpha(0);
                titleText.text = "Main Menu";
                btn_Back.image.sprite = spr_Exit;
                currentState = uiState.MainMenu;
                break;
            case uiState.DailyBonus:
                mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(1);
                dailyBonusScreen.GetComponent<FadeInOut>().SetAlpha(0);
                titleText.text = "Main Menu";
                btn_Back.image.sprite = spr_Exit;
                currentState = uiState.MainMenu;
                break;
            case uiState.characterSlection:
                // ChrachterSelection gets its own Back call before the screens fade.
                ChrachterSelection.Instance.Back();
                mainMenuScreen.GetComponent<FadeInOut>().SetAlpha(1);
                characterScreen.GetComponent<FadeInOut>().SetAlpha(0);
                titleText.text = "Main Menu";
                btn_Back.image.sprite = spr_Exit;
                currentState = uiState.MainMenu;
                break;
        }
        // Cash is refreshed on every Back, including when the exit dialog opens.
        UpdateCash();
    }


    public void CheckSound(bool isButton)
    {
        bool isSoundActive;

        // Sound key 0 means on and 1 means off. With isButton true the stored value flips: 0 saves
        // 1 and stops the music, while 1 saves 0 and plays it in a loop.
        if (isButton)
            isSoundActive = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameSoundKey) == 0 ? false : true;
        else
            isSoundActive = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameSoundKey) == 0 ? true : false;

        if (isSoundActive)
        {
            GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameSoundKey, 0);
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = true;
        }
        else
        {
            GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameSoundKey, 1);
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().loop = false;
        }
    }

    public void Active_Sound()
    {
        // Uses the same 0-means-on convention as CheckSound.
        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameSoundKey, 0);
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
    }

    public void deActive_Sound()
    {
        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameSoundKey, 1);
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().loop = false;
    }

    public void senstivityDrag(Slider senstivity)
    {
        // Saves the slider value with a floor of 0.3: 0.1 is stored as 0.3, while 0.75 is stored
        // as 0.75. The slider itself is not moved.
        if (senstivity.value >= 0.3f)
        {
            GameConfiguration.SetFloatGameKeyValue(GameConfiguration.gameSenstivityKey, senstivity.value);
        }
        else
        {
            GameConfiguration.SetFloatGameKeyValue(GameConfiguration.gameSenstivityKey, 0.3f);
        }
    }

    public void changeConsent()
    {
    }
}
