/// <summary>
/// Generic contract for objects that take a hit described by a T value.
/// </summary>
public interface IDamagable<T>{
    void Hit(T DO);
}
