using UnityEngine;

public class DamageObject
{
    public int damage;
    public float duration;
    public string hitSFX;
    public GameObject inflictor;

    public DamageObject(int damage, GameObject inflictor)
    {
        this.damage = damage;
        this.inflictor = inflictor;
    }
}
