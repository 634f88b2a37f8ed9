/*
 * Sets up a level on wake. It picks the player prefab by the saved skin index and hands it to the
 * spawn point. Half a second later it shows the level's start message, and the enemies are enabled
 * only when that message is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{

    [Header("Level Messages")]
    [HideInInspector] public GameObject Player;

    public string Boss;
    public string Start;
    public string Finish;
    [SerializeField] private PlayerSpawnPoint sp;
    [SerializeField] private GameObject Enemys;

    private void Awake()
    {
        Player = MyGameManager.Instance.Player[GameConfiguration.GetIntegerGameKeyValue(ChrachterSelection.Skin)];

        if (sp != null)
        {
            sp.defaultPlayerPrefab = Player;
            sp.gameObject.SetActive(true);
        }
        Invoke("Objective", 0.5f);    
    }

    private void Objective()
    {
        // With no start text the enemies are enabled straight away.
        if(Start != string.Empty)
        {
            popup.instance.ShowPopUp(Boss, Start, EnemeyActive);
        }
        else
        {
            EnemeyActive();
        }
    }

    void EnemeyActive()
    {
        Enemys.SetActive(true);
    }

}
