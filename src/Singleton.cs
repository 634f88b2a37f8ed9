/*
 * Base for components meant to exist once per type. Instance finds a scene object of that type, or
 * creates one on a new GameObject. Awake keeps the first registered copy and destroys the
 * GameObject of any later one. Because static fields belong to each closed generic type, every T
 * has its own instance and its own quitting flag.
 */
using UnityEngine;

/// <summary>
/// Singleton.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static bool applicationIsQuitting = false;

    private static T instance;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static T Instance
    {
        get
        {
            // After OnApplicationQuit has run, access yields null instead of creating a new object
            // during shutdown.
            if (applicationIsQuitting)
            {
                Debug.Log(typeof(T) +
                               " [Mog.Singleton] " +
                               "is already destroyed. Returning null. " +
                               "Please check HasInstance first before accessing instance in destructor.");
                return null;
            }

            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject go = new GameObject();
                    go.name = typeof(T).Name;
                    instance = go.AddComponent<T>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Awakes the instance.
    /// </summary>
    public virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
        else if (instance != this)
        {
            // The whole GameObject is destroyed, taking any other components on it along.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="Singleton{T}" /> has destroyed.
    /// </summary>
    /// <value><c>true</c> if is destroyed; otherwise, <c>false</c>.</value>
    public static bool IsDestroyed
    {
        get
        {
            if (instance == null)
            {
                return true;
            }

            return false;
        }
    }

    protected virtual void OnApplicationQuit()
    {
        instance = null;
        // The flag is never cleared again, so Instance stays null for the rest of the run.
        applicationIsQuitting = true;
    }

    public static bool HasInstance
    {
        get
        {
            return IsDestroyed == false;
        }
    }
}
