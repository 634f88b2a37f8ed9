using UnityEngine;

public class UIManager : MonoBehaviour
{
    public UIFader UI_fader;
    public UI_Screen[] UIMenus;

    public void ShowMenu(string name)
    {
        foreach (UI_Screen screen in UIMenus)
        {
            screen.UI_Gameobject.SetActive(screen.UI_Name == name);
        }
    }
}
