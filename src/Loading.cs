/*
 * Starts loading a scene in the background as soon as it wakes, holding back activation. Each
 * frame it shows progress on a fill image and a percentage label. When the load reaches its ready
 * point the scene is allowed to activate. Loading the scene named Gameplay also triggers one ad
 * event midway.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Loading : MonoBehaviour {

	AsyncOperation asynchOperation;
	public Text LoadingPercentage;
	public Image LoadingFiller;
    public bool ShowAds = true;

    private void Awake()
    {
        LoadScene("Gameplay");
    }

    public void LoadScene(string SceneName)
    {
        if(SceneName == "Gameplay")
        {
            ShowAds = true;
        }
        else
        {
            ShowAds = false;
        }
        asynchOperation = SceneManager.LoadSceneAsync(SceneName);
        asynchOperation.allowSceneActivation = false;
    }

    public void LoadScene(int SceneIndex)
    {
        if (System.IO.Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(SceneIndex)) == "Gameplay")
        {
            ShowAds = true;
        }
        else
        {
            ShowAds = false;
        }
        asynchOperation = SceneManager.LoadSceneAsync(SceneIndex);
        asynchOperation.allowSceneActivation = false;
    }

    // Update is called once per frame
    void Update () {
		if(asynchOperation!=null)
		{ 
			LoadingFiller.fillAmount = asynchOperation.progress;
            // ShowAds is cleared after the first frame above 0.5, so the event is sent at most
            // once per load.
            if (asynchOperation.progress > 0.5f && ShowAds)
            {
                if(IntegrationManager.Instance && GameConfiguration.displayAds())
                    IntegrationManager.Instance.GameEvent(EventName.EventLoadlevel);
                ShowAds = false;
            }

            // While activation is held, Unity stops progress at 0.9, so that value means loading
            // is done.
            if (asynchOperation.progress == 0.9f)
            {
                asynchOperation.allowSceneActivation = true;
            }
            // A progress of 0.45 shows as "45 %".
            LoadingPercentage.text = Math.Round(asynchOperation.progress * 100f, 2).ToString() + " %";
		}
	}
}
