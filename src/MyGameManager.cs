/*
 * Keeps one manager instance, enables the level object chosen at wake, and offers level-advance,
 * level-complete and fade helpers. The level index comes from the inspector when it is 1 to 8, and
 * otherwise from the saved current_level. The Level array therefore needs entries for indices 0 to
 * 8.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class MyGameManager : MonoBehaviour
{
    public static MyGameManager Instance;
    [SerializeField] private LevelController[] Level;
    [SerializeField] private int currentLevel;

    public GameObject[] Player;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
        }

        // Instance is set before the level is enabled, because enabling it runs that level's
        // Awake, which reads Instance.
        if(currentLevel > 0 && currentLevel < 9)
        {
            Level[currentLevel].gameObject.SetActive(true);
        }
        else
        {
            Level[PlayerPrefs.GetInt("current_level")].gameObject.SetActive(true);
        }
        
    }
    
    public IEnumerator Fadein(Action callBack)
    {
        UIManager UI = FindObjectOfType<UIManager>();
        if (UI != null)
        {
            float fadeOutTime = 0.7f;
            UI.UI_fader.Fade(UIFader.FADE.FadeOut, fadeOutTime, 0f);
            yield return new WaitForSeconds(fadeOutTime);
        }
        // Without a UIManager the callback runs at once, with no wait.
        callBack();
    }

    public void IncreaseLevelAndRestart()
    {
        // The saved level wraps after 8: a saved 8 becomes 0 and a saved 3 becomes 4. The scene
        // then reloads.
        if (PlayerPrefs.GetInt("current_level") >= 8)
        {
            PlayerPrefs.SetInt("current_level", 0);
        }
        else
        {
            PlayerPrefs.SetInt("current_level", PlayerPrefs.GetInt("current_level") + 1);
        }
        Level[PlayerPrefs.GetInt("current_level")].gameObject.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void LevelComplete()
    {
        CompeleteCallBack();
    }

    void CompeleteCallBack()
    {
        UIManager UI = FindObjectOfType<UIManager>();
        UI.ShowMenu("LevelComplete");
    }
}
