public interface IDamagable<DamageObject>{
    void Hit(DamageObject DO);
}
