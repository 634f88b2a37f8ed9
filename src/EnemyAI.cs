using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    public void CarHit()
    {
        Destroy(gameObject);
    }
}
