/*
 * Wraps PlayerPrefs to read and write game state: currencies, audio toggles, rank and XP,
 * achievement flags and ad removal. Every getter falls back to a default when the key is absent: 0
 * for ints and floats, and the literal text "null" for strings. Unset flags therefore read as off
 * or locked. On first launch, Awake seeds starting values once, guarded by a marker key. Other
 * classes call the static helpers directly. Of the public members, only IncreaseRank needs an
 * instance.
 */
using UnityEngine;

public class GameConfiguration : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run. Any later copy destroys its own GameObject, so one
    /// configuration object survives scene loads.
    /// </summary>
    public static GameConfiguration instance;

    /// <summary>
    /// These strings are the PlayerPrefs key names. Changing one leaves values already saved under
    /// the old name unread.
    /// </summary>
    public static string gameSoundKey = "sound";
    public static string gameMusicKey = "music";
    public static string gameCashKey = "dollars";
    public static string gameGoldKey = "goldBar";
    public static string gameEnergyKey = "energy";
    public static string gamePlayerLevelKey = "playerLevel";
    public static string gamePlayerXPKey = "playerXP";
    public static string gameSenstivityKey = "senstivity";
    public static string gameRemoveAdsKey = "remove_ads";

    /// <summary>
    /// Marker key that reads 0 until the defaults have been written, then 1.
    /// </summary>
    private static string defaultValueKey = "default";

    void Awake()
    {
        // Unity's bool conversion on Object treats a destroyed instance as false, so a destroyed
        // earlier instance gets replaced here.
        if (!instance)
        {
            instance = GetComponent<GameConfiguration>();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy is deferred to the end of the frame, so the rest of Awake still runs on a
            // duplicate.
            if (instance != GetComponent<GameConfiguration>())
                Destroy(gameObject);
        }

       
        // Written on every Awake, overwriting any earlier value of this key.
        PlayerPrefs.SetString("isManualShoot", "YES");

        CheckForDefaultValues();
    }

    /// <summary>
    /// Returns true until the remove-ads key holds a nonzero int. Any nonzero value, not only 1,
    /// turns ads off.
    /// </summary>
    public static bool displayAds()
    {
        // We can check any value that we want here - number of times 
        // played, level number, etc.
        if (GetIntegerGameKeyValue(gameRemoveAdsKey) == 0)
            return true;

        return false;
    }

    public static int GetRank()
    {
        return GetIntegerGameKeyValue(gamePlayerLevelKey);
    }

    public static int GetXP()
    {
        return GetIntegerGameKeyValue(gamePlayerXPKey);
    }

    /// <summary>
    /// Adds i to XP; once the total exceeds 10, XP resets to 0 and rank rises by one. Example: XP 8
    /// plus i = 5 gives 13, which is over 10, so XP becomes 0 and rank 3 becomes 4; the 3 surplus
    /// points are dropped. At most one rank is gained per call, whatever i is.
    /// </summary>
    public void IncreaseRank(int i)
    {
        SetIntegerGameKeyValue(gamePlayerXPKey, (GetIntegerGameKeyValue(gamePlayerXPKey) + i));

        if (GetIntegerGameKeyValue(gamePlayerXPKey) > 10)
        {
            SetIntegerGameKeyValue(gamePlayerXPKey, 0);
            SetIntegerGameKeyValue(gamePlayerLevelKey, (GetIntegerGameKeyValue(gamePlayerLevelKey) + 1));
        }
    }


    /// <summary>
    /// Each flag is stored under the enum member's name, so renaming a member loses its saved
    /// state.
    /// </summary>
    public static void UnlockAchievements(Achievements ach)
    {
        SetIntegerGameKeyValue(ach.ToString(), 1);
    }

    /// <summary>
    /// Only the exact value 1 counts as unlocked.
    /// </summary>
    public static bool GetAchievements(Achievements ach)
    {
        if(GetIntegerGameKeyValue(ach.ToString()) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Maps indexes 0 to 9 to fixed achievements in the order of the cases below; any other index
    /// returns false. This case order decides the mapping, not the enum's numeric values.
    /// </summary>
    public static bool GetAchivementbyInt(int i)
    {
        bool isUnlocked = false;
        switch (i)
        {
            case 0:
                if(GetIntegerGameKeyValue(Achievements.MasterPlayer.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 1:
                if (GetIntegerGameKeyValue(Achievements.Sheriff.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 2:
                if (GetIntegerGameKeyValue(Achievements.LordOfRiders.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 3:
                if (GetIntegerGameKeyValue(Achievements.NinjaMaster.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 4:
                if (GetIntegerGameKeyValue(Achievements.SharpShooter.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 5:
                if (GetIntegerGameKeyValue(Achievements.CivilianHero.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 6:
                if (GetIntegerGameKeyValue(Achievements.OnCompelete3Level.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 7:
                if (GetIntegerGameKeyValue(Achievements.OnCompelete5Level.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 8:
                if (GetIntegerGameKeyValue(Achievements.OnCompelete8Level.ToString()) == 1)
                {
                    isUnlocked = true;
                }
                else
                {
                    isUnlocked = false;
                }
                break;
            case 9:
                if (GetIntegerGameKeyValue(Achievements.OnCompelete120Min.ToString()) == 1)
                {
                    isUnlocked = true;
                }else
                {
                    isUnlocked = false;
                }
                break;
        }

        return isUnlocked;
    }

    /// <summary>
    /// Runs from every Awake, but the marker key makes AssignDefaultValues run only once per
    /// PlayerPrefs store, such as after a fresh install or a wipe.
    /// </summary>
    void CheckForDefaultValues()
    {
        if (GetIntegerGameKeyValue(defaultValueKey).Equals(0))
        {
            SetIntegerGameKeyValue(defaultValueKey, 1);
            AssignDefaultValues();
        }
    }

    /// <summary>
    /// Starting state is rank 1, 5 gold, 300 cash and XP 1. Music and sound are stored as 0, which
    /// PlayButtonSound treats as sound on.
    /// </summary>
    void AssignDefaultValues()
    {
        SetIntegerGameKeyValue(gamePlayerLevelKey, 1);
        SetIntegerGameKeyValue(gameGoldKey, 5);
        SetIntegerGameKeyValue(gameMusicKey, 0);
        SetIntegerGameKeyValue(gameSoundKey, 0);
        SetIntegerGameKeyValue(gameCashKey, 300);
        SetIntegerGameKeyValue(gamePlayerXPKey, 1);
    }

    public static float GetFloatGameKeyValue(string keyName)
    {
        return PlayerPrefs.GetFloat(keyName, 0f);
    }

    public static void SetFloatGameKeyValue(string keyName, float value)
    {
        PlayerPrefs.SetFloat(keyName, value);
    }

    public static string GetStringGameKeyValue(string keyName)
    {
        // A missing key yields the text "null" rather than a null reference, so callers must
        // compare against that string.
        return PlayerPrefs.GetString(keyName, "null");
    }

    public static void SetStringGameKeyValue(string keyName, string value)
    {
        PlayerPrefs.SetString(keyName, value);
    }

    public static int GetIntegerGameKeyValue(string keyname)
    {
        return PlayerPrefs.GetInt(keyname, 0);
    }

    public static void SetIntegerGameKeyValue(string keyName, int value)
    {
        PlayerPrefs.SetInt(keyName, value);
    }

    /// <summary>
    /// Adds value, which may be negative, to the stored int and clamps the result at 0. Example:
    /// stored 3 and value -5 writes -2, which is then replaced by 0.
    /// </summary>
    public static void SetVariableIntegerGameKeyValue(string keyName, int value)
    {
        PlayerPrefs.SetInt(keyName, GetIntegerGameKeyValue(keyName) + value);

        if (GetIntegerGameKeyValue(keyName) <= 0)
            SetIntegerGameKeyValue(keyName, 0);
    }

    public static void SetGameObjectStatus(GameObject obj, bool val)
    {
        obj.SetActive(val);
    }

    /// <summary>
    /// Sound counts as on when the key is 0. Each call looks up a GameObject named "ButtonClick" by
    /// name and plays its AudioSource, so one must exist and be active.
    /// </summary>
    public static void PlayButtonSound() {
        if (GetIntegerGameKeyValue(gameSoundKey).Equals(0))
        {
            GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        }
    }

}
