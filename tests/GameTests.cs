using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Billing that answers paid: for the tests alone.
public class PaidIntegrationManager : IntegrationManager
{
    public override void PurchaseProduct(string sku, Action onPurchased)
    {
        onPurchased();
    }
}

public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Engine.Reset();
        Scenes.Register();
        // With this seed UIManageer's random Rate Us / Unlock All prompts do not come up.
        UnityEngine.Random.InitState(0);
    }

    static void Load(GameScene scene)
    {
        Engine.LoadScene((int)scene);
        Engine.Frame();
    }

    static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static void ClickAndWait(string name)
    {
        Program.Click(name);
        Program.Wait(0.5f);
    }

    [Fact]
    public void MainMenuFirstRunShowsDefaultsMusicRankAndAchievements()
    {
        GameConfiguration.UnlockAchievements(Achievements.Sheriff);
        Load(GameScene.MainMenu);

        Assert.Equal(new[] { 300, 5, 1, 1 }, new[] { PlayerPrefs.GetInt("dollars"), PlayerPrefs.GetInt("goldBar"), PlayerPrefs.GetInt("playerLevel"), PlayerPrefs.GetInt("playerXP") });
        Assert.Contains("Title: Main Menu", Program.Look());
        Assert.Contains("Rank: 1", Program.Look());
        Assert.Equal(1, Find<Slider>("Xp").value);
        Assert.True(Find<AudioSource>("UIManageer").isPlaying);
        Image[] achievements = Find<RankSeter>("Achievements").Achivements;
        Assert.Equal(Color.white, achievements[(int)Achievements.Sheriff].color);
        Assert.NotEqual(Color.white, achievements[(int)Achievements.MasterPlayer].color);
    }

    [Fact]
    public void StoreSwitchesCategoriesAndSellsForCash()
    {
        Load(GameScene.MainMenu);
        ClickAndWait("Store");
        Assert.Contains("Title: Store", Program.Look());
        Assert.Equal(1, Find<CanvasGroup>("Weapons").alpha);

        ClickAndWait("Boosts");
        Assert.Equal(1, Find<CanvasGroup>("Boosts").alpha);
        Assert.Equal(0, Find<CanvasGroup>("Weapons").alpha);
        ClickAndWait("Nitro");
        Assert.Equal(250, PlayerPrefs.GetInt("dollars"));
        Assert.Equal(5, PlayerPrefs.GetInt("nitro"));
        Assert.Equal("Congratulations", Find<Text>("Title").text);
        ClickAndWait("OK");

        ClickAndWait("Weapons");
        ClickAndWait("Pistol");
        Assert.Equal(50, PlayerPrefs.GetInt("dollars"));
        Assert.Equal(1, PlayerPrefs.GetInt("pistol"));
        Assert.Contains("Price: Purchased", Program.Look());
        ClickAndWait("OK");
        ClickAndWait("Pistol");
        Assert.Equal(50, PlayerPrefs.GetInt("dollars"));
        Assert.Equal(0, Object.FindObjectOfType<UIPopup>().transform.localScale.x);
    }

    [Fact]
    public void StoreWithTooLittleCashOffersBillingAndVideos()
    {
        Load(GameScene.MainMenu);
        ClickAndWait("Store");
        ClickAndWait("Shotgun");
        Assert.Equal("SORRY", Find<Text>("Title").text);
        Assert.Contains("Label: WatchVideo", Program.Look());
        for (int video = 1; video <= 2; video++)
        {
            ClickAndWait("WatchVideo");
            Assert.Equal(video - 1, PlayerPrefs.GetInt("RVshotgun"));
            Program.Wait(3);
            Assert.Equal(video == 1 ? 1 : 0, PlayerPrefs.GetInt("RVshotgun"));
            if (video == 1)
                ClickAndWait("Shotgun");
        }
        Assert.Equal(1, PlayerPrefs.GetInt("shotgun"));
        Assert.Equal("Congratulations", Find<Text>("Title").text);
        ClickAndWait("OK");

        ClickAndWait("Rocket Launcher");
        Assert.Contains("the purchase of rocket_launcher was not completed", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("rocket_launcher"));

        PlayerPrefs.SetInt("dollars", 10);
        ClickAndWait("Boosts");
        ClickAndWait("Nitro");
        Assert.Equal("SORRY", Find<Text>("Title").text);
        Assert.Null(GameObject.Find("Button3"));
        ClickAndWait("Buy");
        Assert.Contains("the purchase of nitro was not completed", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("nitro"));
    }

    [Fact]
    public void CharacterSelectionShowsChangesAndSelectsSkins()
    {
        Load(GameScene.MainMenu);
        ChrachterSelection selection = ChrachterSelection.Instance;
        Assert.Equal(3, PlayerPrefs.GetInt("skin"));
        Assert.False(selection.skins[3].lockScreen.activeSelf);
        Assert.True(selection.skins[0].lockScreen.activeSelf);

        ClickAndWait("Characters");
        Assert.Contains("Name: Ace", Program.Look());
        ClickAndWait("Skin1");
        string view = Program.Look();
        Assert.Contains("Name: Rosa", view);
        Assert.Contains("Age: 25", view);
        Assert.Contains("Gender: Female", view);
        Assert.Contains("Height: 174 cm", view);
        Assert.Equal(selection.skins[1].power, Find<Image>("Power").fillAmount);
        Assert.True(selection.skins[1].gameObject.activeSelf);
        Assert.False(selection.skins[3].gameObject.activeSelf);

        ClickAndWait("Select");
        Assert.Equal(1, PlayerPrefs.GetInt("skin"));
        Assert.Same(selection.skins[1].Snap, Find<Image>("Portrait").sprite);
        Assert.Contains("Title: Main Menu", Program.Look());

        PlayerPrefs.SetInt("unlock_all", 1);
        Load(GameScene.MainMenu);
        Assert.All(ChrachterSelection.Instance.skins, skin => Assert.False(skin.lockScreen.activeSelf));
    }

    [Fact]
    public void SettingsToggleSoundAndSaveSensitivity()
    {
        Load(GameScene.MainMenu);
        AudioSource music = Find<AudioSource>("UIManageer");
        ClickAndWait("Settings");
        Assert.Contains("Title: Settings", Program.Look());

        ClickAndWait("Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.False(music.isPlaying);
        ClickAndWait("Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(music.isPlaying && music.loop);
        ClickAndWait("SoundOff");
        Assert.False(music.isPlaying);
        ClickAndWait("SoundOn");
        Assert.True(music.isPlaying);

        Program.Slide("Sensitivity", 0.8f);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("senstivity"));
        Program.Slide("Sensitivity", 0.1f);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("senstivity"));
    }

    [Fact]
    public void DailyBonusOpensAndBackReturns()
    {
        Load(GameScene.MainMenu);
        ClickAndWait("DailyBonus");
        Assert.Contains("Title: Daily Bonus", Program.Look());
        Assert.Contains("Message: Come back every day for a bonus!", Program.Look());
        ClickAndWait("Back");
        Assert.Contains("Title: Main Menu", Program.Look());
        Assert.DoesNotContain("Message:", Program.Look());
    }

    [Fact]
    public void BackReturnsFromEachScreenAndAsksBeforeExit()
    {
        Load(GameScene.MainMenu);
        foreach (string screen in new[] { "Store", "Settings", "DailyBonus", "Characters" })
        {
            ClickAndWait(screen);
            ClickAndWait("Back");
            Assert.Contains("Title: Main Menu", Program.Look());
            Assert.Equal(uiState.MainMenu, UIManageer.Instance.currentState);
        }
        Assert.Contains("Cash: 300", Program.Look());

        ClickAndWait("Back");
        Assert.Equal("Exit", Find<Text>("Title").text);
        Assert.Contains("interstitial for EventBack", log.ToString());
        ClickAndWait("NO");
        Assert.False(Engine.QuitRequested);

        PlayerPrefs.SetInt("remove_ads", 1);
        int interstitials = log.ToString().Split("EventBack").Length;
        ClickAndWait("Back");
        Assert.Equal(interstitials, log.ToString().Split("EventBack").Length);
        ClickAndWait("Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PrivacyRateAndMoreGamesOpenTheirAddressesOnYesOnly()
    {
        Load(GameScene.MainMenu);
        ClickAndWait("RateUs");
        ClickAndWait("NO");
        Assert.DoesNotContain("Open URL", log.ToString());
        Assert.Equal(0, Object.FindObjectOfType<UIPopup>().transform.localScale.x);

        ClickAndWait("RateUs");
        ClickAndWait("Yes");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        ClickAndWait("PrivacyPolicy");
        ClickAndWait("Yes");
        Assert.Contains("Open URL: https://policy.example/home", log.ToString());
        ClickAndWait("MoreGames");
        ClickAndWait("Yes");
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Sample+Studio", log.ToString());
    }

    [Fact]
    public void RemoveAdsAndUnlockAllTakeEffectOnlyWhenPaid()
    {
        Load(GameScene.MainMenu);
        ClickAndWait("RemoveAds");
        ClickAndWait("Yes");
        ClickAndWait("UnlockAll");
        ClickAndWait("Yes");
        Assert.Contains("the purchase of remove_ads was not completed", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("remove_ads"));
        Assert.Equal(0, PlayerPrefs.GetInt("unlock_all"));

        new GameObject("PaidBilling").AddComponent<PaidIntegrationManager>();
        ClickAndWait("RemoveAds");
        ClickAndWait("Yes");
        ClickAndWait("UnlockAll");
        ClickAndWait("Yes");
        Assert.Equal(1, PlayerPrefs.GetInt("remove_ads"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock_all"));
        Assert.False(GameConfiguration.displayAds());
    }

    [Fact]
    public void StartShowsTheLoadingScreenThenGameplay()
    {
        Load(GameScene.MainMenu);
        Program.Click("Start");
        Image filler = Find<Image>("Filler");
        Program.Wait(0.2f);
        float early = filler.fillAmount;
        Assert.Contains("Percentage: " + Math.Round(early * 100f, 2) + " %", Program.Look());
        Assert.DoesNotContain("EventLoadlevel", log.ToString());
        Program.Wait(0.5f);
        Assert.True(filler.fillAmount > 0.5f && filler.fillAmount > early);
        Assert.Single(log.ToString().Split(Environment.NewLine), line => line.Contains("EventLoadlevel"));

        Program.Wait(1);
        Assert.Equal("Gameplay", SceneManager.GetSceneAt(0).name);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(MyGameManager.Instance);
    }

    [Fact]
    public void LevelStartsWithSavedLevelSkinAndObjective()
    {
        PlayerPrefs.SetInt("current_level", 4);
        PlayerPrefs.SetInt("skin", 2);
        Load(GameScene.Gameplay);
        Assert.NotNull(GameObject.Find("Level5"));
        Assert.Null(GameObject.Find("Level1"));
        Assert.Equal(new Vector3(-20, 0, 0), GameObject.Find("Player2(Clone)").transform.position);
        Assert.True(GameObject.Find("Skin2").activeSelf);

        Program.Wait(0.6f);
        Assert.Equal("Boss of level 5", Find<Text>("Header").text);
        Assert.Null(GameObject.Find("OK"));
        Program.Wait(3);
        Assert.Equal("Break through!", Find<Text>("Details").text);
        Assert.Null(GameObject.Find("Enemies"));
        ClickAndWait("OK");
        Assert.Null(GameObject.Find("DialogBox"));
        Assert.NotNull(GameObject.Find("Enemies"));
        popup.instance.ShowPopUp("Boss", "First", null);
        popup.instance.ShowPopUp("Boss", "Go!", null);
        Program.Wait(2);
        Assert.Equal("Go!", Find<Text>("Details").text);

        PlayerPrefs.SetInt("current_level", 2);
        Load(GameScene.Gameplay);
        Program.Wait(0.6f);
        Assert.NotNull(GameObject.Find("Enemies"));
        Assert.Null(GameObject.Find("DialogBox"));
    }

    [Fact]
    public void CarDrivesSteersWithinBoundsBreaksThingsAndChangesPart()
    {
        Load(GameScene.Gameplay);
        Transform car = GameObject.Find("Car").transform;
        Program.Wait(1);
        Assert.InRange(car.position.x, -2.1f, -1.9f);
        Assert.True(GameObject.Find("Wheel0").transform.eulerAngles.x > 0);

        Engine.SetAxis("Vertical", 1);
        Program.Wait(2);
        Assert.Null(GameObject.Find("Crate"));
        Assert.InRange(car.position.z, -2.36f, -2.3f);
        Program.Wait(2);
        Assert.InRange(car.position.z, -2.36f, -2.3f);
        Assert.Null(GameObject.Find("Thug"));

        Engine.SetAxis("Vertical", -1);
        Program.Wait(1.3f);
        Assert.InRange(car.position.z, 1, 1.06f);
        Assert.NotNull(Object.FindObjectOfType<InputManager>());
        Program.Wait(2);
        Assert.Contains("Crate" + Environment.NewLine, log.ToString());
        Assert.Contains("Thug" + Environment.NewLine, log.ToString());
        Assert.Null(Object.FindObjectOfType<InputManager>());
        Assert.Null(GameObject.Find("Part1"));
        Assert.NotNull(GameObject.Find("Part2"));
        Assert.NotNull(GameObject.Find("Hud"));
    }

    [Fact]
    public void LevelCompleteNextSavesTheNextLevelAndFadeinRunsItsAction()
    {
        Load(GameScene.Gameplay);
        MyGameManager.Instance.LevelComplete();
        Assert.NotNull(GameObject.Find("LevelComplete"));
        Program.Click("Next");
        Assert.Equal(1, PlayerPrefs.GetInt("current_level"));
        Assert.NotNull(GameObject.Find("Level2"));
        Assert.Null(GameObject.Find("LevelComplete"));

        PlayerPrefs.SetInt("current_level", 8);
        MyGameManager.Instance.IncreaseLevelAndRestart();
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("current_level"));
        Assert.NotNull(GameObject.Find("Level1"));

        bool ran = false;
        MyGameManager.Instance.StartCoroutine(MyGameManager.Instance.Fadein(() => ran = true));
        Image fader = Find<Image>("Fader");
        Program.Wait(0.5f);
        Assert.False(ran);
        Assert.True(fader.enabled && fader.color.a > 0);
        Program.Wait(0.3f);
        Assert.True(ran);
        Assert.Equal(1, fader.color.a);
    }

    [Fact]
    public void HudFollowsCashAndRoundTextHidesAfterItsTime()
    {
        Load(GameScene.Gameplay);
        PlayerPrefs.SetInt("dollars", 120);
        Engine.Frame();
        Assert.Equal("120", Find<Text>("Cash").text);

        GameObject round = GameObject.Find("Round");
        Program.Wait(2);
        Assert.False(round.activeSelf);
        round.SetActive(true);
        Program.Wait(1);
        round.SetActive(false);
        round.SetActive(true);
        Program.Wait(1.5f);
        Assert.True(round.activeSelf);
        Program.Wait(0.6f);
        Assert.False(round.activeSelf);
    }

    [Fact]
    public void GameConfigurationRanksAchievementsCountersAdsAndButtonSound()
    {
        Load(GameScene.MainMenu);
        GameConfiguration.instance.IncreaseRank(9);
        Assert.Equal(new[] { 10, 1 }, new[] { GameConfiguration.GetXP(), GameConfiguration.GetRank() });
        GameConfiguration.instance.IncreaseRank(1);
        Assert.Equal(new[] { 0, 2 }, new[] { GameConfiguration.GetXP(), GameConfiguration.GetRank() });

        foreach (Achievements achievement in Enum.GetValues(typeof(Achievements)))
        {
            Assert.False(GameConfiguration.GetAchivementbyInt((int)achievement));
            GameConfiguration.UnlockAchievements(achievement);
            Assert.True(GameConfiguration.GetAchievements(achievement));
            Assert.True(GameConfiguration.GetAchivementbyInt((int)achievement));
        }

        GameConfiguration.SetVariableIntegerGameKeyValue("bullets", 5);
        GameConfiguration.SetVariableIntegerGameKeyValue("bullets", -8);
        Assert.Equal(0, GameConfiguration.GetIntegerGameKeyValue("bullets"));

        Assert.True(GameConfiguration.displayAds());
        AudioSource click = Find<AudioSource>("ButtonClick");
        GameConfiguration.PlayButtonSound();
        Assert.True(click.isPlaying);
        click.Stop();
        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameSoundKey, 1);
        GameConfiguration.PlayButtonSound();
        Assert.False(click.isPlaying);
    }

    [Fact]
    public void PopupShowsItsButtonsSlidesInAndDismisses()
    {
        Load(GameScene.MainMenu);
        UIPopup popup = Object.FindObjectOfType<UIPopup>();
        string clicked = null;
        Func<string, KeyValuePair<string, Action>> button = label => new KeyValuePair<string, Action>(label, () => clicked = label);

        popup.Show(UIPopupType.OneButtonPopup, "One", "Only one", button("A"));
        Program.Wait(0.5f);
        Assert.Equal(1, popup.transform.localScale.x);
        Assert.Null(GameObject.Find("Button2"));
        ClickAndWait("A");
        Assert.Equal("A", clicked);

        popup.Show(UIPopupType.ThreeButtonPopup, "Three", "Pick one", button("A"), button("B"), button("C"));
        Program.Wait(0.5f);
        ClickAndWait("C");
        Assert.Equal("C", clicked);

        popup.Show(UIPopupType.LoadingPopup, "Loading", "Please wait");
        Program.Wait(0.5f);
        Assert.Null(GameObject.Find("Buttons"));
        Assert.Equal("Please wait", Find<Text>("Description").text);

        popup.Show(PopupInEffects.Left, UIPopupType.OneButtonPopup, "Slide", "From the left", button("A"));
        RectTransform rect = popup.GetComponent<RectTransform>();
        Assert.Equal(-1280, rect.anchoredPosition.x);
        Program.Wait(0.5f);
        Assert.Equal(0, rect.anchoredPosition.x);

        popup.Dismiss();
        popup.Show(PopupInEffects.Right, UIPopupType.OneButtonPopup, "Again", "Shown at once", button("B"));
        Program.Wait(0.5f);
        Assert.Equal(1, popup.transform.localScale.x);
        ClickAndWait("B");
        Assert.Equal("B", clicked);

        popup.Dismiss();
        Program.Wait(0.5f);
        Assert.Equal(0, popup.transform.localScale.x);
        Assert.Equal(0, Find<CanvasGroup>("Fader").alpha);
    }

    [Fact]
    public void FadersReachTheirEndAlpha()
    {
        Load(GameScene.Gameplay);
        UIFader fader = Object.FindObjectOfType<UIFader>();
        fader.Fade(UIFader.FADE.FadeOut, 0.5f, 0f);
        Program.Wait(0.6f);
        Assert.Equal(1, fader.img.color.a);
        Assert.True(fader.img.enabled);
        fader.Fade(UIFader.FADE.FadeIn, 0.5f, 0.2f);
        Program.Wait(0.1f);
        Assert.Equal(1, fader.img.color.a);
        Program.Wait(0.7f);
        Assert.Equal(0, fader.img.color.a);
        Assert.False(fader.img.enabled);

        FadeInOut group = new GameObject("Group").AddComponent<FadeInOut>();
        CanvasGroup canvasGroup = group.GetComponent<CanvasGroup>();
        group.SetAlpha(1);
        Program.Wait(0.5f);
        Assert.True(canvasGroup.alpha == 1 && canvasGroup.blocksRaycasts);
        Time.timeScale = 0;
        group.SetAlpha(0);
        Engine.Frame();
        Assert.True(canvasGroup.alpha == 0 && !canvasGroup.blocksRaycasts);
    }

    [Fact]
    public void CustomLoadingShowsProgressHidesAtTheHoldPointAndActivatesTheScene()
    {
        Load(GameScene.MainMenu);
        GameObject screen = new GameObject("CustomLoading");
        Text percentage = screen.AddComponent<Text>();
        Image filler = screen.AddComponent<Image>();
        CustomLoading loading = screen.AddComponent<CustomLoading>();
        loading.LoadingPercentage = percentage;
        loading.LoadingFiller = filler;

        Program.Wait(0.3f);
        Assert.Matches(@"^\d+(\.\d\d?)? %$", percentage.text);
        Assert.InRange(filler.fillAmount, 0.01f, 0.89f);
        Program.Wait(1);
        Assert.False(screen.activeSelf);
        Assert.Equal(0.9f, filler.fillAmount);
        Assert.Equal("90 %", percentage.text);
        Engine.Frame();
        Assert.Equal("Gameplay", SceneManager.GetSceneAt(0).name);

        loading.LoadScene(1);
        Assert.True(loading.ShowAds);
    }

    [Fact]
    public void SingletonHasItsInstanceWhileItLives()
    {
        Load(GameScene.MainMenu);
        GameStoreManager store = Singleton<GameStoreManager>.Instance;
        Assert.True(Singleton<GameStoreManager>.HasInstance);
        Assert.False(Singleton<GameStoreManager>.IsDestroyed);
        Object.Destroy(store.gameObject);
        Engine.Frame();
        Assert.True(Singleton<GameStoreManager>.IsDestroyed);
    }
}
