/*
 * Re-enables the HUD every frame, and swaps from the first part to the second when ChangePart is
 * called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PartManager : MonoBehaviour {

    public GameObject Part1;
    public GameObject Part2;
    public GameObject Hud;
    
    private void Update()
    {
        Hud.SetActive(true);
    }

    public void ChangePart()
    {
        Part1.SetActive(false);
        Part2.SetActive(true);
    }

}
