using UnityEngine;

public class BreakableObject : MonoBehaviour, IDamagable<DamageObject>
{
    public string hitSFX;

    public void Hit(DamageObject DO)
    {
        Destroy(gameObject);
    }
}
