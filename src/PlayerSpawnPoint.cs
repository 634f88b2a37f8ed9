using UnityEngine;

public class PlayerSpawnPoint : MonoBehaviour
{
    public GameObject defaultPlayerPrefab;

    void Awake()
    {
        GameObject player = Instantiate(defaultPlayerPrefab);
        player.transform.position = transform.position;
    }
}
