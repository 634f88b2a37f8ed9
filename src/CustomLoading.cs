using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CustomLoading : MonoBehaviour {
  
    private AsyncOperation asynchOperation;
    public Text LoadingPercentage;
    public Image LoadingFiller;
    public bool ShowAds = false;

    public void Awake()
    {
        LoadScene("GamePlay");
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
        // With activation held off, progress stops at 0.9 until Update allows the loaded scene to activate.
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

    void Update()
    {
        if (asynchOperation != null)
        {
            // Progress tops out at 0.9, so the filler stops at 90%.
            LoadingFiller.fillAmount = asynchOperation.progress;
            if(asynchOperation.progress > 0.5f)
            {
                if(ShowAds)
                {
                    ShowAds = false;
                }
            }
            // Lets the loaded scene activate and hides the loading screen once loading reaches the
            // 0.9 hold point. Update stops running with it.
            if (asynchOperation.progress == 0.9f)
            {
                asynchOperation.allowSceneActivation = true;
                this.gameObject.SetActive(false);
            }
            // A progress of 0.4567 shows as "45.67 %".
            LoadingPercentage.text = System.Math.Round((asynchOperation.progress * 100) ,2) + " %";
        }
    }
}
